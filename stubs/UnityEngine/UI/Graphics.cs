// Stand-in for the Unity engine: the UI graphics (Graphic, Text, Image, RawImage) and the text
// effects (Shadow, Outline), kept as plain state.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        string m_Text = string.Empty;
        [SerializeField]
        int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField]
        Sprite m_Sprite;
        [SerializeField]
        float m_FillAmount = 1f;

        public Sprite sprite
        {
            set { m_Sprite = value; }
        }

        /// <summary> Kept between 0 and 1. </summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        Texture m_Texture;

        public Texture texture
        {
            set { m_Texture = value; }
        }
    }

    public class Shadow : MonoBehaviour
    {
        [SerializeField]
        Vector2 m_EffectDistance = new Vector2(1f, -1f);

        public Vector2 effectDistance
        {
            set { m_EffectDistance = value; }
        }
    }

    public class Outline : Shadow
    {
    }
}
