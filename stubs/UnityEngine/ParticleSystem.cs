// Stand-in for UnityEngine.ParticleSystem: plays (on activation) for its duration on the simulated clock; draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        internal float duration = 1f;
        internal bool loop;
        double startedAt = double.NaN;

        public bool isPlaying => !double.IsNaN(startedAt) && (loop || Time.now < startedAt + duration) && gameObject.activeInHierarchy;
        internal override void OnActivated() => startedAt = Time.now;
        internal override void OnCloned() => startedAt = double.NaN;
    }
}
