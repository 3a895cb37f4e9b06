// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour). Unity can't be had here; this does only the plain bookkeeping the scripts need.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : (other == null && !this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            UnityStandIn.Host.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)UnityStandIn.Host.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)UnityStandIn.Host.Clone(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)UnityStandIn.Host.Clone(original, position, rotation, parent);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
            => (T)UnityStandIn.Host.Clone(original, null, null, parent);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => UnityStandIn.Host.Clone(original, position, rotation, null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        /// <summary>
        /// Any string can be stored as a tag here, unlike Unity, which throws when a tag that is
        /// not defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject_ = this;
            components.Add(t);
            UnityStandIn.Host.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (was != activeInHierarchy) UnityStandIn.Host.ActiveChanged(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject_ = this;
            components.Add(c);
            UnityStandIn.Host.Added(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public void SendMessage(string methodName) => UnityStandIn.Host.Send(this, methodName, null, false);
        public void SendMessage(string methodName, object value) => UnityStandIn.Host.Send(this, methodName, value, true);

        /// <summary>The first active object of that name; a path "a/b" walks down from a root.</summary>
        public static GameObject Find(string name) => UnityStandIn.Host.Find(name);
    }

    public class Component : Object
    {
        internal GameObject gameObject_;
        public GameObject gameObject => gameObject_;
        public Transform transform => gameObject_.transform;
        public override string name { get => gameObject_.name; set => gameObject_.name = value; }
        public string tag { get => gameObject_.tag; set => gameObject_.tag = value; }
        public T GetComponent<T>() => gameObject_.GetComponent<T>();
        public void SendMessage(string methodName, object value) => gameObject_.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject_ != null && gameObject_.activeInHierarchy)
                    UnityStandIn.Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => _enabled && gameObject_.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => UnityStandIn.Host.AddInvoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Logging goes nowhere: there is no console to show it.</summary>
    public static class Debug
    {
        public static void Log(object message) { }
    }

    public class PropertyAttribute : Attribute { }
    /// <summary>
    /// The header text is dropped here, unlike Unity's HeaderAttribute, which keeps it in a public
    /// header field.
    /// </summary>
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
}
