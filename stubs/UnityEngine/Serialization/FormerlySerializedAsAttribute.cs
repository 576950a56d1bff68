// Stand-in for UnityEngine.Serialization: src only imports its namespace.
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
