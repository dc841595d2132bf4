// Stand-in for Unity's UnityEngine.Screen, Resolution, ScreenOrientation and SleepTimeout: a portrait 1080x1920 phone screen whose settings are kept.
using System;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString() { return string.Format("{0} x {1} @ {2}Hz", width, height, refreshRate); }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3,
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        static int s_Width = 1080;
        static int s_Height = 1920;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static float dpi { get { return 420f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// Setting this does not swap width and height here, unlike Unity on a device, where the
        /// screen rotates.
        /// </summary>
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static Rect safeArea { get { return new Rect(0f, 0f, s_Width, s_Height); } }

        public static Resolution currentResolution
        {
            get
            {
                Resolution r = new Resolution();
                r.width = s_Width;
                r.height = s_Height;
                r.refreshRate = 60;
                return r;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = Math.Max(1, width);
            s_Height = Math.Max(1, height);
            fullScreen = fullscreen;
        }
    }
}
