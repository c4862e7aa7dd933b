// Stand-in for the Unity engine: Ray.
using System;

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
        }

        /// <summary>Always of length 1 (or zero).</summary>
        public Vector3 direction
        {
            get { return rayDirection; }
        }

        /// <summary>The point distance units along the ray.</summary>
        public Vector3 GetPoint(float distance)
        {
            return rayOrigin + rayDirection * distance;
        }
    }
}
