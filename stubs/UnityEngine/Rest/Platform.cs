// Stand-in for the Unity engine: Application, Screen, SystemInfo and RenderSettings, as plain state.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary> -1 means not set (the platform's default rate). </summary>
        public static int targetFrameRate = -1;
    }

    public static class Screen
    {
        /// <summary> Pixels; the host may set another size. </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return "Stand-in"; }
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    }
}
