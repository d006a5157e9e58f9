/*
 * Holds the player's wallet, level and experience, last sign-in time, best scores and unlock state
 * for road modes and scene weathers. Each unlock getter combines a stored flag with a level
 * threshold from GameData, so levelling up through AddExp can unlock content without changing any
 * flag.
 */
using System;

/// <summary>
/// 玩家数据
/// </summary>
public class Player
{
    /// <summary>
    /// A new player starts with 5000 coins, no tickets and level 1.
    /// </summary>
    public int Coins = 5000;
    public int Tickets;

    public int CurLevel = 1;
    public float CurrentExp;
    /// <summary>
    /// Recomputed from CurLevel on every read, so the requirement grows by 500 per level.
    /// </summary>
    public float needExp { get { return CurLevel * 500; } }

    //上次签到时间，初始为一天前
    public int Year, Month, Day, Hour, Minute, Second;
    public int SignDay;

    public float EndLessOneScore, EndLessTwoScore, TimeOneScore, TimeTwoScore;

    bool endlessOne = true, endlessTwo = true, timeOne = true, timeTwo = true, freeOne = true, freeTwo = true;
    bool[] sceneDay = { true, true, true, true };
    bool[] sceneDusk = { true, true, true, true };
    bool[] sceneNight = { true, true, true, true };

    public Player()
    {
        // The date is split into plain integer fields.
        DateTime last = DateTime.Now.AddDays(-1);
        Year = last.Year;
        Month = last.Month;
        Day = last.Day;
        Hour = last.Hour;
        Minute = last.Minute;
        Second = last.Second;
    }

    /// <summary>
    /// 加经验，满了升级
    /// </summary>
    public void AddExp(float exp)
    {
        // Example: level 1, 0 exp, add 1700. That spends 500 to reach level 2, then 1000 to reach
        // level 3, leaving 200 of 1500.
        CurrentExp += exp;
        // The loop allows several level-ups from one reward, and a negative amount never levels
        // down.
        while (CurrentExp >= needExp)
        {
            CurrentExp -= needExp;
            CurLevel++;
        }
    }

    //没有购买，且等级没到，才是锁住的
    bool Lock(bool locked, int level)
    {
        // Example: with a threshold of 3, a stored true still reads as unlocked at level 3 or
        // above.
        return locked && CurLevel < level;
    }

    /// <summary>
    /// The setter writes only the stored flag, so setting true cannot relock once the level
    /// threshold is met.
    /// </summary>
    public bool EndlessOneWayLocked { get { return Lock(endlessOne, GameData.endlessOneWayLockedLevel); } set { endlessOne = value; } }
    public bool EndlessTwoWayLocked { get { return Lock(endlessTwo, GameData.endlessTwoWayLockedLevel); } set { endlessTwo = value; } }
    public bool TimeOneWayLocked { get { return Lock(timeOne, GameData.timeOneWayLockedLevel); } set { timeOne = value; } }
    public bool TimeTwoWayLocked { get { return Lock(timeTwo, GameData.timeTwoWayLockedLevel); } set { timeTwo = value; } }
    public bool FreeOneWayLocked { get { return Lock(freeOne, GameData.freeOneWayLockedLevel); } set { freeOne = value; } }
    public bool FreeTwoWayLocked { get { return Lock(freeTwo, GameData.freeTwoWayLockedLevel); } set { freeTwo = value; } }

    /// <summary>
    /// Each scene index reads its day, dusk or night flag from the matching array slot.
    /// </summary>
    public bool Scene0DayLocked { get { return Lock(sceneDay[0], GameData.scene0dayLockedLevel); } set { sceneDay[0] = value; } }
    public bool Scene0DuskLocked { get { return Lock(sceneDusk[0], GameData.scene0duskLockedLevel); } set { sceneDusk[0] = value; } }
    public bool Scene0NightLocked { get { return Lock(sceneNight[0], GameData.scene0nightLockedLevel); } set { sceneNight[0] = value; } }
    public bool Scene1DayLocked { get { return Lock(sceneDay[1], GameData.scene1dayLockedLevel); } set { sceneDay[1] = value; } }
    public bool Scene1DuskLocked { get { return Lock(sceneDusk[1], GameData.scene1duskLockedLevel); } set { sceneDusk[1] = value; } }
    public bool Scene1NightLocked { get { return Lock(sceneNight[1], GameData.scene1nightLockedLevel); } set { sceneNight[1] = value; } }
    public bool Scene2DayLocked { get { return Lock(sceneDay[2], GameData.scene2dayLockedLevel); } set { sceneDay[2] = value; } }
    public bool Scene2DuskLocked { get { return Lock(sceneDusk[2], GameData.scene2duskLockedLevel); } set { sceneDusk[2] = value; } }
    public bool Scene2NightLocked { get { return Lock(sceneNight[2], GameData.scene2nightLockedLevel); } set { sceneNight[2] = value; } }
    public bool Scene3DayLocked { get { return Lock(sceneDay[3], GameData.scene3dayLockedLevel); } set { sceneDay[3] = value; } }
    public bool Scene3DuskLocked { get { return Lock(sceneDusk[3], GameData.scene3duskLockedLevel); } set { sceneDusk[3] = value; } }
    public bool Scene3NightLocked { get { return Lock(sceneNight[3], GameData.scene3nightLockedLevel); } set { sceneNight[3] = value; } }
}
