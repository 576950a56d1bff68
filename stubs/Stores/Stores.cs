// Stand-in for the Stores namespace (an outside package's, declared by no src file): src only imports its namespace.
namespace Stores { internal static class NamespaceMarker { } }
