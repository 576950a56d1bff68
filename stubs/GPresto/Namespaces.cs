// Stand-in for the G-Presto SDK's other namespaces: GPUtils (device id) and the namespaces src only imports.
namespace GPresto.Util { internal static class NamespaceMarker { } }
namespace GPresto.Server { internal static class NamespaceMarker { } }
namespace GPresto.Protector.Common
{
    public static class GPUtils
    {
        // The device id: the local player's id (EPM_PLAYER_ID), so it is the same on each run.
        public static string GPUUID() => "gp-" + (System.Environment.GetEnvironmentVariable("EPM_PLAYER_ID") ?? "local_player");
    }
}
