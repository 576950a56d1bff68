// Stand-in for DOTween (DG.Tweening): src only imports its namespace.
namespace DG.Tweening { internal static class NamespaceMarker { } }
