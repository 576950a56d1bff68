// Stand-in for UnityEngine.Networking: src only imports the namespace (its requests go through WWW).
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
