// Stand-in for the Unity engine: Ray.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>A half-line from origin along a unit direction.</summary>
    public struct Ray
    {
        private Vector3 rayOrigin;
        private Vector3 rayDirection;

        /// <summary>The direction is normalized.</summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            rayOrigin = origin;
            rayDirection = direction.normalized;
        }

        public Vector3 origin
        {
            get { return rayOrigin; }
            set { rayOrigin = value; }
        }

        /// <summary>Always of length 1 (or zero); a set value is normalized.</summary>
        public Vector3 direction
        {
            get { return rayDirection; }
            set { rayDirection = value.normalized; }
        }

        /// <summary>The point distance units along the ray.</summary>
        public Vector3 GetPoint(float distance)
        {
            return rayOrigin + rayDirection * distance;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Origin: {0}, Dir: {1}", rayOrigin, rayDirection);
        }
    }
}
