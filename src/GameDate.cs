/*
 * Keeps gold, the chosen and ad skin indexes and the unlocked skin IDs in static state shared by
 * the whole run.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏数据:金币和皮肤状态
/// </summary>
public static class GameDate
{
    public static int CurrentGold;
    public static int CurrentChooseSkinID;
    public static int CurrentAdSkinIndex;

    //已解锁的皮肤,默认使用的0号皮肤已解锁
    static HashSet<int> unlockedSkins = new HashSet<int> { 0 };

    public static void SetSkinUnlockState(int id)
    {
        // Adding an ID that is already unlocked changes nothing.
        unlockedSkins.Add(id);
    }

    /// <summary>
    /// 皮肤还没有解锁时为true
    /// </summary>
    public static bool GetSkinLockState(int id)
    {
        return !unlockedSkins.Contains(id);
    }
}
