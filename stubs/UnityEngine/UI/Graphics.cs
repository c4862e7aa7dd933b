// Stand-in for the Unity engine: the UI graphics (Graphic, Text, Image, RawImage) and the text
// effects (Shadow, Outline), kept as plain state.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField]
        Color colorValue = Color.white;

        public virtual Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        string textValue = string.Empty;
        [SerializeField]
        int fontSizeValue;

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value ?? string.Empty; }
        }

        public int fontSize
        {
            get { return fontSizeValue; }
            set { fontSizeValue = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField]
        Sprite spriteValue;
        [SerializeField]
        float fillAmountValue;

        /// <summary>
        /// Unlike Unity, where sprite can also be read, this stub gives it only a setter.
        /// RawImage.texture and Shadow.effectDistance below are write-only too.
        /// </summary>
        public Sprite sprite
        {
            set { spriteValue = value; }
        }

        /// <summary> Kept between 0 and 1. </summary>
        public float fillAmount
        {
            get { return fillAmountValue; }
            set { fillAmountValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        Texture textureValue;

        public Texture texture
        {
            set { textureValue = value; }
        }
    }

    public class Shadow : MonoBehaviour
    {
        [SerializeField]
        Vector2 effectDistanceValue;

        public Vector2 effectDistance
        {
            set { effectDistanceValue = value; }
        }
    }

    public class Outline : Shadow
    {
    }
}
