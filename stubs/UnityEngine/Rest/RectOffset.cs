// Stand-in for the Unity engine: RectOffset, the four edge offsets of a layout's padding.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int top;
        public int bottom;
    }
}
