// Stand-in for the Unity engine: Color.
using System;

namespace UnityEngine
{
    /// <summary>An RGBA colour with float components, nominally in [0, 1].</summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }

        /// <summary>Component-wise linear interpolation with t clamped to [0, 1].</summary>
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(
                x.r + (y.r - x.r) * t,
                x.g + (y.g - x.g) * t,
                x.b + (y.b - x.b) * t,
                x.a + (y.a - x.a) * t);
        }

        /// <summary>Opaque colour from hue, saturation and value, each in [0, 1].</summary>
        public static Color HSVToRGB(float H, float S, float V)
        {
            float rr, gg, bb;
            if (S == 0f)
            {
                rr = V;
                gg = V;
                bb = V;
            }
            else
            {
                float h6 = (H - (float)Math.Floor(H)) * 6f;
                int sector = (int)Math.Floor(h6);
                float f = h6 - sector;
                float p = V * (1f - S);
                float q = V * (1f - S * f);
                float t = V * (1f - S * (1f - f));
                switch (((sector % 6) + 6) % 6)
                {
                    case 0: rr = V; gg = t; bb = p; break;
                    case 1: rr = q; gg = V; bb = p; break;
                    case 2: rr = p; gg = V; bb = t; break;
                    case 3: rr = p; gg = q; bb = V; break;
                    case 4: rr = t; gg = p; bb = V; break;
                    default: rr = V; gg = p; bb = q; break;
                }
            }
            return new Color(rr, gg, bb, 1f);
        }
    }
}
