/*
 * Wraps Google Play Games sign-in and the Unity Social API for Android. LogIn and LogInChangeType
 * each configure and activate the Play Games platform, authenticate the local user, write the
 * result into StatesCurrent and then invoke the caller's callback. They differ only in which
 * StatesCurrent fields receive the id and OS kind. The achievement methods post a fixed id only
 * when a counter exactly equals one of its thresholds, reporting it as 100% progress. The
 * leaderboard methods post raw scores. Both discard the report's success result.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GpgsManager : Singleton<GpgsManager>
{
    public void InitGPGS()
    {
    }

    public void LogIn(Action<bool> isSuccess)
    {
        // ---- 구글 PGS 초기화  ----
        PlayGamesClientConfiguration config =
            new PlayGamesClientConfiguration.Builder()
                .Build();
        // The configuration uses default Builder settings and is rebuilt on every login call, so
        // neither login method depends on InitGPGS having run.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // 구글 로그인 이벤트 활성
        PlayGamesPlatform.Activate();

        // Authentication completes through a callback. PLAYER_ID and the other fields are assigned
        // whether or not success is true, so callers must check the bool before relying on the id.
        Social.localUser.Authenticate((bool success) =>
        {
            StatesCurrent.PLAYER_ID = Social.localUser.id;
            StatesCurrent.OS_KIND = "android";
            StatesCurrent.LOGIN_TYPE = "android";
            isSuccess.Invoke(success);
        });
    }

    public void LogInChangeType(Action<bool> isSuccess)
    {
        // ---- 구글 PGS 초기화  ----
        PlayGamesClientConfiguration config =
            new PlayGamesClientConfiguration.Builder()
                .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // 구글 로그인 이벤트 활성
        PlayGamesPlatform.Activate();

        // Same flow as LogIn, but it writes the _CHANGED fields, so PLAYER_ID and OS_KIND keep
        // their earlier values. LOGIN_TYPE is still overwritten.
        Social.localUser.Authenticate((bool success) =>
        {
            StatesCurrent.PLAYER_ID_CHANGED = Social.localUser.id;
            StatesCurrent.OS_KIND_CHANGED = "android";
            StatesCurrent.LOGIN_TYPE = "android";
            isSuccess.Invoke(success);
        });
    }
    public bool IsLogin()
    {
        // Reports the current Social.localUser state, which is only true after a successful
        // Authenticate.
        return Social.localUser.authenticated;
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Reporting 100.0 progress unlocks the achievement in one step. The empty callback means a
    /// failed report is neither logged nor retried.
    /// </summary>
    void PostAchievements(string gpgsId)
    {
        Social.ReportProgress(gpgsId,
            100.0f,
            success => { });
    }

    /// <summary>
    /// Score goes up as an int. Failures are ignored, as with achievements.
    /// </summary>
    void PostLeaderboard(string gpgsId, int score)
    {
        Social.ReportScore(score, gpgsId, success => { });
    }

    public void AchievementsBegin()
    {
        PostAchievements("<ACHIEVEMENT_BEGIN_ID>");
    }

    public void AchievementsRebirth(int count)
    {
        // Only exact matches post. For example, count 5 posts the 5 id, but if the count jumps
        // from 4 to 6 it never equals 5, so that achievement is skipped unless the caller reports
        // every value.
        switch (count)
        {
            case 5:
                PostAchievements("<ACHIEVEMENT_REBIRTH_5_ID>");
                break;
            case 10:
                PostAchievements("<ACHIEVEMENT_REBIRTH_10_ID>");
                break;
            case 20:
                PostAchievements("<ACHIEVEMENT_REBIRTH_20_ID>");
                break;
            case 50:
                PostAchievements("<ACHIEVEMENT_REBIRTH_50_ID>");
                break;
            case 100:
                PostAchievements("<ACHIEVEMENT_REBIRTH_100_ID>");
                break;
            case 200:
                PostAchievements("<ACHIEVEMENT_REBIRTH_200_ID>");
                break;
            case 300:
                PostAchievements("<ACHIEVEMENT_REBIRTH_300_ID>");
                break;
            case 400:
                PostAchievements("<ACHIEVEMENT_REBIRTH_400_ID>");
                break;
            case 500:
                PostAchievements("<ACHIEVEMENT_REBIRTH_500_ID>");
                break;
            case 1000:
                PostAchievements("<ACHIEVEMENT_REBIRTH_1000_ID>");
                break;
        }
    }

    public void AchievementsStage(int maxStage)
    {
        // Same exact-match rule applies. maxStage 150 posts nothing, and only 50, 100, 200, 500,
        // 1000, 2000, 3000, 4000, 5000 or 10000 do.
        switch (maxStage)
        {
            case 50:
                PostAchievements("<ACHIEVEMENT_STAGE_50_ID>");
                break;
            case 100:
                PostAchievements("<ACHIEVEMENT_STAGE_100_ID>");
                break;
            case 200:
                PostAchievements("<ACHIEVEMENT_STAGE_200_ID>");
                break;
            case 500:
                PostAchievements("<ACHIEVEMENT_STAGE_500_ID>");
                break;
            case 1000:
                PostAchievements("<ACHIEVEMENT_STAGE_1000_ID>");
                break;
            case 2000:
                PostAchievements("<ACHIEVEMENT_STAGE_2000_ID>");
                break;
            case 3000:
                PostAchievements("<ACHIEVEMENT_STAGE_3000_ID>");
                break;
            case 4000:
                PostAchievements("<ACHIEVEMENT_STAGE_4000_ID>");
                break;
            case 5000:
                PostAchievements("<ACHIEVEMENT_STAGE_5000_ID>");
                break;
            case 10000:
                PostAchievements("<ACHIEVEMENT_STAGE_10000_ID>");
                break;
        }
    }

    public void AchievementsMonster(int count)
    {
        // Five thresholds, from 5 to 100. Any other count falls through with no report.
        switch (count)
        {
            case 5:
                PostAchievements("<ACHIEVEMENT_MONSTER_5_ID>");
                break;
            case 10:
                PostAchievements("<ACHIEVEMENT_MONSTER_10_ID>");
                break;
            case 20:
                PostAchievements("<ACHIEVEMENT_MONSTER_20_ID>");
                break;
            case 50:
                PostAchievements("<ACHIEVEMENT_MONSTER_50_ID>");
                break;
            case 100:
                PostAchievements("<ACHIEVEMENT_MONSTER_100_ID>");
                break;
        }
    }

    public void AchievementsRelics(int count)
    {
        // Same five thresholds as the monster counter, each mapped to its own relic id.
        switch (count)
        {
            case 5:
                PostAchievements("<ACHIEVEMENT_RELICS_5_ID>");
                break;
            case 10:
                PostAchievements("<ACHIEVEMENT_RELICS_10_ID>");
                break;
            case 20:
                PostAchievements("<ACHIEVEMENT_RELICS_20_ID>");
                break;
            case 50:
                PostAchievements("<ACHIEVEMENT_RELICS_50_ID>");
                break;
            case 100:
                PostAchievements("<ACHIEVEMENT_RELICS_100_ID>");
                break;
        }
    }

    public void AchievementsPvp(int count)
    {
        // PvP thresholds start at 10, so counts below 10 never post anything.
        switch (count)
        {
            case 10:
                PostAchievements("<ACHIEVEMENT_PVP_10_ID>");
                break;
            case 50:
                PostAchievements("<ACHIEVEMENT_PVP_50_ID>");
                break;
            case 100:
                PostAchievements("<ACHIEVEMENT_PVP_100_ID>");
                break;
            case 200:
                PostAchievements("<ACHIEVEMENT_PVP_200_ID>");
                break;
            case 500:
                PostAchievements("<ACHIEVEMENT_PVP_500_ID>");
                break;
        }
    }

    public void LeaderHighestStage(int maxStage)
    {
        // Posts on every call with no threshold check, so any stage value is sent.
        PostLeaderboard("<LEADERBOARD_HIGHEST_STAGE_ID>", maxStage);
    }
    public void LeaderTotalRebirth(int count)
    {
        // Like LeaderHighestStage, the count is posted as given.
        PostLeaderboard("<LEADERBOARD_TOTAL_REBIRTH_ID>", count);
    }
}
