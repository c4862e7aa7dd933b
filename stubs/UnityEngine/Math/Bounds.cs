// Stand-in for the Unity engine: Bounds.
using System;

namespace UnityEngine
{
    /// <summary>An axis-aligned box given by its center and half-size (extents).</summary>
    public struct Bounds
    {
        private Vector3 boxCenter;
        private Vector3 boxExtents;

        public Bounds(Vector3 center, Vector3 size)
        {
            boxCenter = center;
            boxExtents = size * 0.5f;
        }

        public Vector3 min
        {
            get { return boxCenter - boxExtents; }
        }

        public Vector3 max
        {
            get { return boxCenter + boxExtents; }
        }

        /// <summary>
        /// Slab test. On a hit, distance is how far along the ray it enters the box (0 when the
        /// origin is inside); on a miss it is 0 and the answer is false.
        /// </summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 lo = min;
            Vector3 hi = max;
            Vector3 o = ray.origin;
            Vector3 d = ray.direction;
            double tEnter = double.NegativeInfinity;
            double tExit = double.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                double oa = o[axis];
                double da = d[axis];
                double la = lo[axis];
                double ha = hi[axis];
                if (Math.Abs(da) < 1e-12)
                {
                    // Parallel to this slab: it must already lie between its planes.
                    if (oa < la || oa > ha)
                    {
                        return false;
                    }
                    continue;
                }
                double t1 = (la - oa) / da;
                double t2 = (ha - oa) / da;
                if (t1 > t2)
                {
                    double swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > tEnter)
                {
                    tEnter = t1;
                }
                if (t2 < tExit)
                {
                    tExit = t2;
                }
                if (tEnter > tExit)
                {
                    return false;
                }
            }
            if (tExit < 0.0)
            {
                return false;
            }
            distance = tEnter > 0.0 ? (float)tEnter : 0f;
            return true;
        }
    }
}
