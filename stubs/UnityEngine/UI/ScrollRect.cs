// Stand-in for the Unity engine: ScrollRect. A drag moves the scroll position through its
// horizontal scrollbar and sets the velocity; nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField]
        RectTransform contentValue;
        [SerializeField]
        bool horizontalValue = true;
        [SerializeField]
        bool verticalValue = true;
        [SerializeField]
        Scrollbar horizontalScrollbarValue;
        [NonSerialized]
        Vector2 velocityValue;

        public RectTransform content
        {
            get { return contentValue; }
            set { contentValue = value; }
        }

        public bool horizontal
        {
            set { horizontalValue = value; }
        }

        public bool vertical
        {
            set { verticalValue = value; }
        }

        public Scrollbar horizontalScrollbar
        {
            get { return horizontalScrollbarValue; }
            set { horizontalScrollbarValue = value; }
        }

        /// <summary> Pixels per second of the last drag step; zero when not dragging. </summary>
        public Vector2 velocity
        {
            get { return velocityValue; }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            velocityValue = Vector2.zero;
        }

        /// <summary>
        /// Moves the horizontal scrollbar, when that axis is enabled, against the drag, by the delta over
        /// the room the content has to scroll (its width less this view's), and sets the velocity of the
        /// enabled axes from the delta.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 delta = eventData.delta;
            Rect own = OwnRect();
            if (contentValue)
            {
                Rect inner = contentValue.rect;
                if (horizontalValue && horizontalScrollbarValue)
                {
                    float room = Math.Max(1f, inner.width - own.width);
                    horizontalScrollbarValue.value -= delta.x / room;
                }
            }
            Vector2 speed = Time.deltaTime > 0f ? delta / Time.deltaTime : delta * 60f;
            velocityValue = new Vector2(horizontalValue ? speed.x : 0f, verticalValue ? speed.y : 0f);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            velocityValue = Vector2.zero;
        }

        Rect OwnRect()
        {
            RectTransform rt = transform as RectTransform;
            return rt ? rt.rect : new Rect(0f, 0f, 0f, 0f);
        }
    }
}
