// Stand-in for UnityEngine.Screen, Input, KeyCode and SystemInfo: a fixed 720x1280 screen, no keys pressed, a headless device.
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
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Headless";
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string deviceUniqueIdentifier => System.Environment.GetEnvironmentVariable("EPM_DEVICE_ID") ?? "local_device";
    }
}
