/*
 * Holds achievement and leaderboard identifier strings as named constants, so callers use a name
 * instead of repeating the literal.
 */
using UnityEngine;

public static class GPIDConstants
{
    // Achievements
    public const string achievement_hit_100 = "ACHIEVEMENT_HIT_100_ID";
    /// <summary>
    /// These are const, so their values are compiled into every caller that reads them.
    /// </summary>
    public const string achievement_hit_50 = "ACHIEVEMENT_HIT_50_ID";
    public const string achievement_hit_75 = "ACHIEVEMENT_HIT_75_ID";
    public const string achievement_hit_25 = "ACHIEVEMENT_HIT_25_ID";
    public const string achievement_hit_300 = "ACHIEVEMENT_HIT_300_ID";

    //leaderboards
    public const string leaderboard_most_points = "LEADERBOARD_MOST_POINTS_ID";
}
