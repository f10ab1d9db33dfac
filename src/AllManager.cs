/// <summary>
/// Holds what must outlive a scene load: the first entry of the app session, the number of games,
/// the bonus picked for the next round and the restart flag. The fields are static, so loading
/// scene 1 again keeps them.
/// </summary>
public static class AllManager
{
    private static bool firstEnter = true;
    private static int gameNum;
    private static string bonus = "None";
    private static bool restart;

    public static bool IsFirstEntering()
    {
        return firstEnter;
    }

    public static void ChangeFirstEnter()
    {
        firstEnter = false;
    }

    public static void PlusGameNum()
    {
        gameNum++;
    }

    public static int GetGameNum()
    {
        return gameNum;
    }

    /// <summary>
    /// One of "None", "DoubleCoins", "PlusTwoPacksAmmo", "TwoAmmo", "DoubleDamage", "PlusHp" and
    /// "DevelopersBon", the names that PlayerResources reads.
    /// </summary>
    public static void SetBonus(string bonus)
    {
        AllManager.bonus = bonus;
    }

    public static string GetBonus()
    {
        return bonus;
    }

    public static void SetRestart(bool restart)
    {
        AllManager.restart = restart;
    }

    public static bool GetRestart()
    {
        return restart;
    }
}
