// Stand-in for UnityEngine.Application and UnityEngine.NetworkReachability: version (EPM_APP_VERSION, default 1.0.0),
// always reachable, OpenURL prints the URL, Quit sets isQuitRequested (read by the start).
using System;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string version => Environment.GetEnvironmentVariable("EPM_APP_VERSION") is string v && v != "" ? v : "1.0.0";
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isQuitRequested { get; internal set; }

        public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
        public static void Quit() => isQuitRequested = true;
    }
}
