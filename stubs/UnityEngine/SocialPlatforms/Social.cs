// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a local player signed in on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string id { get; }
    }

    class LocalPlayer : ILocalUser
    {
        public bool authenticated { get; private set; }
        // The player's id comes from the setting EPM_PLAYER_ID.
        public string id => Environment.GetEnvironmentVariable("EPM_PLAYER_ID") ?? "local_player";
        public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
    }
}

namespace UnityEngine.SocialPlatforms.Impl { internal static class NamespaceMarker { } }

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalPlayer();
        // What was reported, kept on this machine: achievement id -> progress, leaderboard id -> score.
        internal static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            callback?.Invoke(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback?.Invoke(true);
        }

        // The platform's pages: print what was reported.
        public static void ShowAchievementsUI() => Console.WriteLine("[achievements] " + string.Join(", ", progress.Keys));
        public static void ShowLeaderboardUI() => Console.WriteLine("[leaderboards] " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
    }
}
