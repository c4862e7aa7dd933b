// Stand-in for the Unity engine: Rect.
using System;

namespace UnityEngine
{
    /// <summary>A 2D rectangle from its corner (x, y) and its width and height.</summary>
    public struct Rect
    {
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
