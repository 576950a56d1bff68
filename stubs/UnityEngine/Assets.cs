// Stand-in for UnityEngine's asset types: Sprite, Font, TextAsset, AudioClip, RuntimeAnimatorController (named, with its clips).
namespace UnityEngine
{
    // A blank sprite of 100x100 pixels.
    public class Sprite : Object
    {
        public Rect rect { get; } = new Rect(0f, 0f, 100f, 100f);
        public Rect textureRect => rect;
    }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
