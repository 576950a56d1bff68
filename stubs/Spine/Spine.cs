// Stand-in for the Spine runtime (namespace Spine): animation state only, timed on the simulated clock; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    public class Animation
    {
        // No skeleton data is at hand, so every animation lasts this long (seconds).
        internal const float DefaultDuration = 1f;
        internal readonly string name;
        internal Animation(string name) { this.name = name; }
        public float Duration => DefaultDuration;
        public float duration => Duration;
    }

    public class EventData
    {
        public string Name { get; }
        internal EventData(string name) { Name = name; }
    }

    public class Event
    {
        public EventData Data { get; }
        internal Event(string name) { Data = new EventData(name); }
    }

    public class TrackEntry
    {
        internal float time;
        internal bool loop, midFired, done;
        internal TrackEntry(Animation animation, bool loop) { Animation = animation; this.loop = loop; }
        public Animation Animation { get; }
        public Animation animation => Animation;
        public float timeScale = 1f;
    }

    public class Skeleton
    {
        internal string skin;
        internal Skeleton(string skin) { this.skin = skin; }
        public void SetSkin(string skinName) { skin = skinName; }
    }

    // The animation state: an animation named A sends the event "A" at half its time and "A_end" at its end, then Complete.
    // (src's event names follow this: attack/attack_end, skill_cast/skill_cast_end, dead_end, explosion/explosion_end ...);
    // the smithy animations send the names the smithy popups wait on.
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, Complete;
        public event TrackEntryEventDelegate Event;
        public float TimeScale = 1f;

        static readonly Dictionary<string, (string mid, string end)> smithyEvents = new Dictionary<string, (string, string)>
        {
            ["smithy_upgrade"] = ("hit", "smithy_end"),
            ["smithy_manufacture"] = ("hit", "smithy_end"),
        };

        readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => SetAnimation(trackIndex, new Animation(animationName), loop);

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            var entry = new TrackEntry(animation, loop);
            tracks[trackIndex] = entry;
            Start?.Invoke(entry);
            return entry;
        }

        // Advances the tracks by delta seconds of the skeleton's time.
        internal void Update(float delta)
        {
            foreach (var pair in tracks.ToList())
            {
                var entry = pair.Value;
                if (entry.done) continue;
                entry.time += delta * TimeScale * entry.timeScale;
                float duration = entry.Animation.Duration;
                string name = entry.Animation.name ?? "";
                var names = smithyEvents.TryGetValue(name, out var n) ? n : (mid: name, end: name + "_end");
                while (!entry.done && tracks.TryGetValue(pair.Key, out var current) && current == entry)
                {
                    if (!entry.midFired && entry.time >= duration * 0.5f) { entry.midFired = true; Event?.Invoke(entry, new Event(names.mid)); continue; }
                    if (entry.time < duration) break;
                    Event?.Invoke(entry, new Event(names.end));
                    Complete?.Invoke(entry);
                    if (entry.loop && duration > 0f) { entry.time -= duration; entry.midFired = false; }
                    else entry.done = true;
                }
            }
        }

        // The names of the animations playing, as Spine prints its state.
        public override string ToString() => string.Join(", ", tracks.Values.Select(t => t.Animation.name));
    }
}
