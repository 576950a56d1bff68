// Stand-in for UnityEngine.Networking: src only imports the namespace (its requests go through WWW); UnityWebRequest holds it.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
