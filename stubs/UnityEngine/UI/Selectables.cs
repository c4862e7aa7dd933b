// Stand-in for the Unity engine: the selectable UI controls (Button, Toggle with ToggleGroup,
// Scrollbar), kept as plain state; the host clicks a button by invoking its onClick.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Empty in this stub: Unity's Selectable also holds interactable and transition state, so
    /// nothing here disables or greys out a control.
    /// </summary>
    public class Selectable : MonoBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [NonSerialized]
        ButtonClickedEvent onClickValue = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return onClickValue; }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        bool isOnValue;
        [SerializeField]
        ToggleGroup groupValue;
        [NonSerialized]
        ToggleEvent onValueChangedValue = new ToggleEvent();

        public ToggleEvent onValueChanged
        {
            get { return onValueChangedValue; }
        }

        public ToggleGroup group
        {
            get { return groupValue; }
            set
            {
                if (groupValue)
                {
                    groupValue.Unregister(this);
                }
                groupValue = value;
                if (groupValue)
                {
                    groupValue.Register(this);
                    if (isOnValue)
                    {
                        groupValue.TurnOthersOff(this);
                    }
                }
            }
        }

        /// <summary>
        /// Raises onValueChanged only when the value changes; turning it on turns the other toggles
        /// of its group off.
        /// </summary>
        public bool isOn
        {
            get { return isOnValue; }
            // Turning a grouped toggle off always succeeds here. Unity keeps it on when no other
            // toggle of the group is on and the group's allowSwitchOff is false, and this stub's
            // ToggleGroup has no allowSwitchOff.
            set
            {
                if (groupValue)
                {
                    groupValue.Register(this);
                }
                if (isOnValue == value)
                {
                    return;
                }
                isOnValue = value;
                if (value && groupValue)
                {
                    groupValue.TurnOthersOff(this);
                }
                onValueChangedValue.Invoke(value);
            }
        }

        void OnEnable()
        {
            if (groupValue)
            {
                groupValue.Register(this);
            }
        }
    }

    /// <summary> Keeps at most one of its toggles on. </summary>
    public class ToggleGroup : MonoBehaviour
    {
        [NonSerialized]
        readonly List<Toggle> toggles = new List<Toggle>();

        internal void Register(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
            {
                toggles.Add(toggle);
            }
        }

        internal void Unregister(Toggle toggle)
        {
            toggles.Remove(toggle);
        }

        internal void TurnOthersOff(Toggle on)
        {
            foreach (Toggle toggle in toggles.ToArray())
            {
                if (toggle && !ReferenceEquals(toggle, on) && toggle.group == this)
                {
                    toggle.isOn = false;
                }
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField]
        float scrollValue;

        /// <summary> The scroll position, kept between 0 and 1. </summary>
        public float value
        {
            get { return scrollValue; }
            set { scrollValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }
}
