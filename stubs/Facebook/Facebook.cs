// Stand-in for the Facebook SDK for Unity: src only imports its namespace.
namespace Facebook.Unity { internal static class NamespaceMarker { } }
