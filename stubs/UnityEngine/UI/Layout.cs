// Stand-in for the Unity engine: the layout groups' settings, kept as plain state (nothing is laid
// out).
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class LayoutGroup : MonoBehaviour
    {
        [SerializeField]
        RectOffset m_Padding = new RectOffset();

        public RectOffset padding
        {
            get { return m_Padding; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        Vector2 m_Spacing = Vector2.zero;

        public Vector2 cellSize
        {
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            set { m_Spacing = value; }
        }
    }
}
