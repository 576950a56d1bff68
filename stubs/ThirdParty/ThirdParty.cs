// Stand-in for the ThirdParty library: src only imports its namespace.
namespace ThirdParty { internal static class NamespaceMarker { } }
