// Stand-in for the Unity engine: the selectable UI controls (Button, Toggle with ToggleGroup,
// Scrollbar), kept as plain state; the host clicks a button by invoking its onClick.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [NonSerialized]
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        bool m_IsOn;
        [SerializeField]
        ToggleGroup m_Group;
        [NonSerialized]
        ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group)
                {
                    m_Group.Unregister(this);
                }
                m_Group = value;
                if (m_Group)
                {
                    m_Group.Register(this);
                    if (m_IsOn)
                    {
                        m_Group.TurnOthersOff(this);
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
            get { return m_IsOn; }
            set
            {
                if (m_Group)
                {
                    m_Group.Register(this);
                }
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group)
                {
                    m_Group.TurnOthersOff(this);
                }
                m_OnValueChanged.Invoke(value);
            }
        }

        void OnEnable()
        {
            if (m_Group)
            {
                m_Group.Register(this);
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
        float m_Value;

        /// <summary> The scroll position, kept between 0 and 1. </summary>
        public float value
        {
            get { return m_Value; }
            set { m_Value = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }
}
