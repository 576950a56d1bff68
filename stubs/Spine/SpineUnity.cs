// Stand-in for spine-unity (Spine.Unity): skeleton components that keep the animation set and advance it each frame.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : Object { }

    // An animation asset; its name is the animation's name.
    public class AnimationReferenceAsset : Object
    {
        public Spine.Animation Animation => new Spine.Animation(name);
        public static implicit operator Spine.Animation(AnimationReferenceAsset asset) => asset?.Animation;
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public float timeScale = 1f;
        // The animation the skeleton starts with (set on the prefab), and whether it loops.
        public string AnimationName;
        public bool loop;
        [System.NonSerialized] Spine.AnimationState animationState;
        [System.NonSerialized] Skeleton currentSkeleton;
        public Spine.AnimationState AnimationState { get { Initialize(false); return animationState; } }
        public Spine.AnimationState state => AnimationState;
        public Skeleton skeleton { get { Initialize(false); return currentSkeleton; } }

        void Awake() => Initialize(false);

        // Builds a new skeleton and animation state (listeners of the old state are dropped) and starts AnimationName.
        public void Initialize(bool overwrite)
        {
            if (animationState != null && !overwrite) return;
            currentSkeleton = new Skeleton(initialSkinName);
            animationState = new Spine.AnimationState();
            if (!string.IsNullOrEmpty(AnimationName)) animationState.SetAnimation(0, AnimationName, loop);
        }

        void Update() => animationState?.Update(Time.deltaTime * timeScale);
        // A copy made by Instantiate gets its own skeleton and state.
        internal override void OnCloned() { animationState = null; currentSkeleton = null; }
    }

    public class SkeletonGraphic : UnityEngine.UI.Graphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        [System.NonSerialized] Spine.AnimationState state;
        public Spine.AnimationState AnimationState { get { Initialize(false); return state; } }

        void Awake() => Initialize(false);

        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite) return;
            state = new Spine.AnimationState();
        }

        void Update() => state?.Update(Time.deltaTime);
        internal override void OnCloned() { state = null; }
    }
}
