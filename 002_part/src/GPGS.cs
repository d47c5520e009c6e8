/*
 * Holds the identifiers passed to Play Games calls; GooglePlayService reads leaderboard__
 * directly, while achievement ids reach it through OpenAchievement's argument.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;

public static class GPGS
{
    public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";
    /// <summary>
    /// Shared by PostScore and ShowLeaderboard, so changing it retargets both.
    /// </summary>
    public const string leaderboard__ = "YOUR_LEADERBOARD_ID";
    public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";
    public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";
    public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";
    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
}
