// Stand-in for Unity's UI, event, audio-mixer and video types: each keeps the value it is given
// (text, sprite, colour, slider value within its range, toggle state, mixer floats, clip played).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float minValue = 0, maxValue = 1;
        /// <summary>Kept within minValue..maxValue.</summary>
        public float value { get => _value; set => _value = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        /// <summary>Seconds the clip lasts; a run sets it where it matters.</summary>
        public double length = 1;
    }

    /// <summary>Plays its clip for the clip's length of game time; nothing is shown. As with Unity's default
    /// playOnAwake, it starts when its object does, and a clip set while playing starts over.</summary>
    public class VideoPlayer : Behaviour
    {
        VideoClip _clip;
        public VideoClip clip { get => _clip; set { _clip = value; if (until >= 0) Play(); } }
        internal void Awake() => Play();
        float until = -1;
        public bool isPlaying => until >= 0 && Time.time < until;
        public void Play() => until = Time.time + (float)(clip?.length ?? 0);
        public void Stop() => until = -1;
    }
}
