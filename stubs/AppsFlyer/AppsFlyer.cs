// Stand-in for the AppsFlyer SDK (global AppsFlyer class): keeps what it is told on this machine and sends nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
    internal static string uninstallToken;
    internal static readonly List<(string name, Dictionary<string, string> values)> events = new List<(string, Dictionary<string, string>)>();

    public static void updateServerUninstallToken(string token) { uninstallToken = token; }
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { events.Add((eventName, eventValues)); }
}
