/*
 * Holds a constant naming the leaderboard ID for zombie destroyers.
 */
using UnityEngine;

public static class GPS
{
    public const string leaderboard_zombie_destroyers = "LEADERBOARD_ID_PLACEHOLDER";
}
