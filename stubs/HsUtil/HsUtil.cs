// Stand-in for the HsUtil library: src only imports its namespace.
namespace HsUtil { internal static class NamespaceMarker { } }
