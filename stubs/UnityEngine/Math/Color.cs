// Stand-in for the Unity engine: Color.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>An RGBA colour with float components, nominally in [0, 1].</summary>
    public struct Color : IEquatable<Color>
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
            return HSVToRGB(H, S, V, true);
        }

        /// <summary>As HSVToRGB(H, S, V); without hdr the components are clamped to [0, 1].</summary>
        public static Color HSVToRGB(float H, float S, float V, bool hdr)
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
            if (!hdr)
            {
                rr = Mathf.Clamp01(rr);
                gg = Mathf.Clamp01(gg);
                bb = Mathf.Clamp01(bb);
            }
            return new Color(rr, gg, bb, 1f);
        }

        public bool Equals(Color other)
        {
            return r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}
