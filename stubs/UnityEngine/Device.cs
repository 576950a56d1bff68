// Stand-in for UnityEngine.Screen, Input, KeyCode and SystemInfo: a fixed 720x1280 screen, the back key (Escape) down for the
// one frame after the start presses it, a touch for the frame of each tap that the start runs, a headless device.
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static int backFrame = -1;

        // the device's back key, pressed by the start: down in the next frame only
        public static void PressBack() => backFrame = Time.frames + 1;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Time.frames == backFrame;

        // the touch is down for the frame of a player's tap (set by the start)
        public static bool Tapped;
        public static bool GetMouseButtonDown(int button) => button == 0 && Tapped;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Headless";
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string deviceUniqueIdentifier => System.Environment.GetEnvironmentVariable("EPM_DEVICE_ID") ?? "local_device";
    }
}
