// Stand-in for the LitJson library: src only imports its namespace.
namespace LitJson { internal static class NamespaceMarker { } }
