namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Toggles start position of leaderboard/achievement data
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// All three enums here start at 1, so a zero-initialised field of these types names no
        /// member.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }

    /// <summary>
    /// Toggle leaderboard date range
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    /// <summary>
    /// Select the type of player collection used in the leaderboards.
    /// </summary>
    public enum LeaderboardCollection
    {
        Public = 1, 
        Social = 2
    }

}
