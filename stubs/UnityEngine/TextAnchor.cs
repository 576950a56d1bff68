// Stand-in for UnityEngine.TextAnchor: where a text sits in its box.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleLeft }
}
