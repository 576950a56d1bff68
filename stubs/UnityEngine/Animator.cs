// Stand-in for UnityEngine.Animator: keeps its controller and speed; animates nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
    }
}
