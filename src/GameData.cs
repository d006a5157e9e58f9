/// <summary>
/// 游戏数值表
/// </summary>
public static class GameData
{
    //每辆车的名字、价格、出厂颜色和出厂属性（0 级）
    public static string[] carName = { "Falcon", "Viper", "Thunder", "Phantom" };
    /// <summary>
    /// Indexed by car id in the same order as carName; the first car costs nothing.
    /// </summary>
    public static int[] carPrice = { 0, 20000, 50000, 100000 };
    /// <summary>
    /// Each row is one car, in carName order, holding its level-0 stats.
    /// </summary>
    public static int[][] carBase =
    {
        new[] { 150, 20, 5, 8 },
        new[] { 170, 25, 7, 10 },
        new[] { 190, 30, 9, 12 },
        new[] { 210, 35, 11, 14 },
    };

    //每辆车每次升级后的属性，数组长度即最高等级
    public static int[][] carSpeed =
    {
        new[] { 160, 170, 180, 190, 200 },
        new[] { 180, 190, 200, 210, 220 },
        new[] { 200, 210, 220, 230, 240 },
        new[] { 220, 230, 235, 240, 250 },
    };
    /// <summary>
    /// Like carSpeed, each row is one car and has five entries, so every car's upgrades stop at
    /// level 5.
    /// </summary>
    public static int[][] carBrake =
    {
        new[] { 24, 28, 32, 36, 40 },
        new[] { 29, 33, 37, 41, 45 },
        new[] { 34, 38, 42, 46, 48 },
        new[] { 39, 42, 45, 48, 50 },
    };
    /// <summary>
    /// Same layout as carSpeed and carBrake: one row per car, five upgrade levels.
    /// </summary>
    public static int[][] carFuel =
    {
        new[] { 7, 9, 11, 13, 15 },
        new[] { 9, 11, 13, 15, 17 },
        new[] { 11, 13, 15, 17, 19 },
        new[] { 13, 15, 17, 19, 20 },
    };
    /// <summary>
    /// Same layout as the other per-level tables: one row per car, five levels.
    /// </summary>
    public static int[][] carAcc =
    {
        new[] { 9, 10, 11, 12, 13 },
        new[] { 11, 12, 13, 14, 15 },
        new[] { 13, 14, 15, 16, 17 },
        new[] { 15, 16, 17, 18, 20 },
    };

    //升到下一级的价格，按当前等级取
    public static int[] maxspeed = { 1000, 2000, 3000, 4000, 5000 };
    /// <summary>
    /// Indexed by current level, so the first brake upgrade costs brake[0] = 800 and the fifth
    /// costs brake[4] = 4000.
    /// </summary>
    public static int[] brake = { 800, 1600, 2400, 3200, 4000 };
    public static int[] fuel = { 800, 1600, 2400, 3200, 4000 };
    public static int[] acc = { 1000, 2000, 3000, 4000, 5000 };

    //解锁道路和天气所需的玩家等级
    public static int endlessOneWayLockedLevel = 1;
    /// <summary>
    /// Player.Lock treats an entry as open once CurLevel reaches this value. The player starts at
    /// level 1, so entries set to 1 are open from the start.
    /// </summary>
    public static int endlessTwoWayLockedLevel = 3;
    public static int timeOneWayLockedLevel = 2;
    public static int timeTwoWayLockedLevel = 4;
    public static int freeOneWayLockedLevel = 1;
    public static int freeTwoWayLockedLevel = 2;

    /// <summary>
    /// Each scene has its own day, dusk and night thresholds, rising one level per weather and one
    /// level per scene index.
    /// </summary>
    public static int scene0dayLockedLevel = 1;
    public static int scene0duskLockedLevel = 2;
    public static int scene0nightLockedLevel = 3;
    public static int scene1dayLockedLevel = 2;
    public static int scene1duskLockedLevel = 3;
    public static int scene1nightLockedLevel = 4;
    public static int scene2dayLockedLevel = 3;
    public static int scene2duskLockedLevel = 4;
    public static int scene2nightLockedLevel = 5;
    public static int scene3dayLockedLevel = 4;
    public static int scene3duskLockedLevel = 5;
    public static int scene3nightLockedLevel = 6;
}
