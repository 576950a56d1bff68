// Stand-in for the PBSerializer library: src only imports its namespace.
namespace PBSerializer { internal static class NamespaceMarker { } }
