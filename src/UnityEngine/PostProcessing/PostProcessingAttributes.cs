using UnityEngine;

namespace UnityEngine.PostProcessing
{
    // Wrapper to display a get/setter in the Unity inspector
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the property this field shows in the inspector; dirty marks an edit made
        /// through it.
        /// </summary>
        public readonly string name;
        public bool dirty;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }

    // Used to set a minimum value on a non-range float
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// Lower bound applied to the field in the inspector.
        /// </summary>
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    // Wrapper attribute to use a 3-way color wheel instead of a vector3 field for trackballs
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the method used to draw the color wheel.
        /// </summary>
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    // Wrapper attribute to set a group of 3-way color wheel (first-in-line only)
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute()
        {
        }
    }
}
