// Stand-in for Unity's built-in components and assets (physics bodies and colliders, renderers,
// audio, animator, camera): each keeps what it is told, so a script's state can be read; nothing
// is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [System.Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    /// <summary>Keeps a velocity that each fixed step moves the body by; no gravity, no contacts.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        /// <summary>A force acts for one fixed step on a body of mass 1: velocity changes by force * 0.02.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;

        internal void Step(float dt)
        {
            var v = velocity;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
            transform.position += (Vector3)(v * dt);
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) == 0 && angularVelocity != 0)
                transform.rotation = transform.rotation * Quaternion.Euler(0, 0, angularVelocity * dt);
        }
    }

    /// <summary>The 3D body of the wheel sample: angular velocity kept within maxAngularVelocity.</summary>
    public class Rigidbody : Component
    {
        Vector3 _angularVelocity;
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity { get => _angularVelocity; set => _angularVelocity = value.magnitude > maxAngularVelocity ? value.normalized * maxAngularVelocity : value; }
        /// <summary>A torque about the body's own axes; Acceleration acts for one fixed step, regardless of mass.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            var t = transform.rotation * torque;
            angularVelocity += mode == ForceMode.Acceleration || mode == ForceMode.Force ? t * Time.fixedDeltaTime : t;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        /// <summary>The world box the collider covers, for Linecast.</summary>
        internal virtual (Vector2 min, Vector2 max) Box()
        {
            var s = transform.lossyScale;
            var c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            return (c, c);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override (Vector2 min, Vector2 max) Box()
        {
            var s = transform.lossyScale;
            var c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            var h = new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
            return (c - h, c + h);
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Collision2D(Collider2D collider) { this.collider = collider; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        internal float fraction;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest active, enabled collider box that the segment from start to end crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            var best = new RaycastHit2D { fraction = float.MaxValue };
            foreach (var g in UnityStandIn.Host.Objects.Where(g => g.activeInHierarchy))
                foreach (var c in g.components.OfType<Collider2D>())
                {
                    if (!c.enabled || c.destroyed) continue;
                    var (min, max) = c.Box();
                    if (Clip(start, end - start, min, max, out float f) && f < best.fraction)
                        best = new RaycastHit2D { collider = c, fraction = f, point = start + (end - start) * f };
                }
            return best.collider == null ? new RaycastHit2D() : best;
        }

        static bool Clip(Vector2 p, Vector2 d, Vector2 min, Vector2 max, out float enter)
        {
            float t0 = 0, t1 = 1;
            enter = 0;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? p.x : p.y, v = axis == 0 ? d.x : d.y, lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                if (System.Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
                float a = (lo - o) / v, b = (hi - o) / v;
                if (a > b) (a, b) = (b, a);
                t0 = System.Math.Max(t0, a); t1 = System.Math.Min(t1, b);
                if (t0 > t1) return false;
            }
            enter = t0;
            return true;
        }
    }

    public class Sprite : Object { public Sprite() { } public Sprite(string name) { this.name = name; } }
    public class Material : Object
    {
        public readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
    }
    public static class Shader
    {
        static readonly List<string> ids = new List<string>();
        public static int PropertyToID(string name) { if (!ids.Contains(name)) ids.Add(name); return ids.IndexOf(name); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour { }

    public class AudioClip : Object
    {
        /// <summary>Seconds the clip lasts; a run sets it where it matters.</summary>
        public float length = 1;
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Records what it is asked to play (clip, isPlaying, volume) in Host.sounds; nothing sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        float until = -1;
        /// <summary>True from Play or PlayOneShot until the clip's length has passed (a looping clip plays on).</summary>
        public bool isPlaying => until >= 0 && (Time.time < until || loop);
        public void Play() { until = Time.time + (clip?.length ?? 0); UnityStandIn.Host.sounds.Add(clip?.name); }
        public void Stop() => until = -1;
        public void PlayOneShot(AudioClip c)
        {
            until = System.Math.Max(until, Time.time + (c?.length ?? 0));
            UnityStandIn.Host.sounds.Add(c?.name);
        }
    }

    /// <summary>Records the state it is told to play; GetCurrentAnimatorStateInfo(0).IsName reads it.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        public float speed = 1;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class Camera : Behaviour
    {
        internal static Camera main_;
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                if (main_ && main_.isActiveAndEnabled) return main_;
                var g = UnityStandIn.Host.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
                return main_ = g?.GetComponent<Camera>();
            }
        }
        public float orthographicSize = 5;
        /// <summary>Screen pixels to world: the orthographic view centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * unit, transform.position.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }
}
