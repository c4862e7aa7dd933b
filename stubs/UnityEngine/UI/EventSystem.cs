// Stand-in for the Unity engine: the event system's pointer state and drag event data. The host
// sets pointerOverUI while it presses on a UI element.
using System;
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        static EventSystem instance;

        /// <summary> Host side: true while the pointer presses on a UI element. </summary>
        public bool pointerOverUI;

        /// <summary> The event system in use; one is made when there is none. </summary>
        public static EventSystem current
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventSystem();
                }
                return instance;
            }
        }

        public bool IsPointerOverGameObject()
        {
            return pointerOverUI;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return pointerOverUI;
        }
    }

    public class PointerEventData
    {
        /// <summary> Pointer movement since the last drag event, in pixels. </summary>
        public Vector2 delta;
        /// <summary> Pointer position in pixels. </summary>
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }
}
