// Stand-in for the Unity engine: Input, fed by the host. Only the mouse (button 0) is driven; there
// are no touches.
using System;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Vector3 pointer;
        static bool held, down, up;

        public static bool multiTouchEnabled = true;

        public static Vector3 mousePosition
        {
            get { return pointer; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException("index", "Index out of bounds: there are no touches.");
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        /// <summary> Host side: the button goes down at pos (held, and "down" for the next frame). </summary>
        public static void Press(Vector2 pos)
        {
            pointer = new Vector3(pos.x, pos.y, 0f);
            held = true;
            down = true;
        }

        /// <summary> Host side: the pointer moves to pos. </summary>
        public static void Move(Vector2 pos)
        {
            pointer = new Vector3(pos.x, pos.y, 0f);
        }

        /// <summary> Host side: the button comes up ("up" for the next frame). </summary>
        public static void Release()
        {
            if (held)
            {
                up = true;
            }
            held = false;
        }

        /// <summary> Host side: called after each frame; "down" and "up" last one frame. </summary>
        public static void EndFrame()
        {
            down = false;
            up = false;
        }

        /// <summary> Host side: back to no button and the pointer at the origin. </summary>
        public static void Reset()
        {
            pointer = Vector3.zero;
            held = false;
            down = false;
            up = false;
            multiTouchEnabled = true;
        }
    }
}
