// Stand-in for the Unity engine: ScrollRect. A drag moves the scroll position through its scrollbars
// and sets the velocity; nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField]
        RectTransform m_Content;
        [SerializeField]
        bool m_Horizontal = true;
        [SerializeField]
        bool m_Vertical = true;
        [SerializeField]
        Scrollbar m_HorizontalScrollbar;
        [SerializeField]
        Scrollbar m_VerticalScrollbar;
        [NonSerialized]
        Vector2 m_Velocity;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            set { m_Vertical = value; }
        }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set { m_HorizontalScrollbar = value; }
        }

        /// <summary> Pixels per second of the last drag step; zero when not dragging. </summary>
        public Vector2 velocity
        {
            get { return m_Velocity; }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            m_Velocity = Vector2.zero;
        }

        /// <summary>
        /// Moves each enabled axis's scrollbar against the drag, by the delta over the room the
        /// content has to scroll (its size less this view's), and sets the velocity of the enabled axes
        /// from the delta.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 delta = eventData.delta;
            Rect own = OwnRect();
            if (m_Content)
            {
                Rect inner = m_Content.rect;
                if (m_Horizontal && m_HorizontalScrollbar)
                {
                    float room = Math.Max(1f, inner.width - own.width);
                    m_HorizontalScrollbar.value -= delta.x / room;
                }
                if (m_Vertical && m_VerticalScrollbar)
                {
                    float room = Math.Max(1f, inner.height - own.height);
                    m_VerticalScrollbar.value -= delta.y / room;
                }
            }
            Vector2 speed = Time.deltaTime > 0f ? delta / Time.deltaTime : delta * 60f;
            m_Velocity = new Vector2(m_Horizontal ? speed.x : 0f, m_Vertical ? speed.y : 0f);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Velocity = Vector2.zero;
        }

        Rect OwnRect()
        {
            RectTransform rt = transform as RectTransform;
            return rt ? rt.rect : new Rect(0f, 0f, 0f, 0f);
        }
    }
}
