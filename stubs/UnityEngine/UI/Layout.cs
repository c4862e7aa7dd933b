// Stand-in for the Unity engine: the layout groups' settings, kept as plain state (nothing is laid
// out).
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class LayoutGroup : MonoBehaviour
    {
        [SerializeField]
        RectOffset paddingValue = new RectOffset();

        public RectOffset padding
        {
            get { return paddingValue; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        Vector2 cellSizeValue;
        [SerializeField]
        Vector2 spacingValue;

        public Vector2 cellSize
        {
            set { cellSizeValue = value; }
        }

        public Vector2 spacing
        {
            set { spacingValue = value; }
        }
    }
}
