public static class GPGSIds
{

    /// <summary>
    /// A compile-time constant, so callers embed its value when they are built.
    /// </summary>
    public const string leaderboard_leaderboard_best_level_1 = "YOUR_LEADERBOARD_ID";

}
