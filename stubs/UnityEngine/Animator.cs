// Stand-in for UnityEngine.Animator: keeps its controller and speed; draws nothing. When it becomes active (or gets a
// controller) it plays the controller's first clip: the clip's animation events call their function on the object's
// scripts at their time on the simulated clock (scaled by speed), unless the object was hidden or replayed meanwhile.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        RuntimeAnimatorController controller;
        int play;
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { controller = value; if (go != null && go.activeInHierarchy) OnActivated(); }
        }
        public float speed { get; set; } = 1f;

        internal override void OnActivated()
        {
            int id = ++play;
            if (go.asset || controller == null || controller.animationClips.Length == 0) return;
            foreach (AnimationEvent e in controller.animationClips[0].events)
                EngineLoop.After(e.time / (speed > 0f ? speed : 1f), () =>
                {
                    if (id == play && Alive(this) && enabled && !go.asset && go.activeInHierarchy) EngineLoop.SendMessage(go, e.functionName, e.intParameter);
                });
        }
    }

    public class AnimationClip : Object
    {
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }
}
