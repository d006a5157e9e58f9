/*
 * Holds one car's price, lock state, paint and four upgrade levels, and works out each stat, its
 * next value and the next upgrade cost from the GameData tables by car id.
 */
using UnityEngine;

/// <summary>
/// 车的数据：价格、颜色、各项等级，属性和升级价格由 GameData 按等级得出
/// </summary>
public class Car
{
    public int id;
    public string name;
    public int price;
    public bool Locked;
    public Color Color;

    public int SpeedLevel;
    public int BrakeLevel;
    public int FuelLevel;
    public int AccLevel;

    public Car(int id, Color color)
    {
        this.id = id;
        name = GameData.carName[id];
        price = GameData.carPrice[id];
        // Only cars whose price is 0 start unlocked.
        Locked = price > 0;
        Color = color;
    }

    //0 级为出厂属性，之后取表
    int Stat(int[][] table, int baseIndex, int level)
    {
        // Level n reads entry n-1, so SpeedLevel 2 gives carSpeed[id][1]. baseIndex picks the
        // carBase column: 0 is speed, 1 brake, 2 fuel and 3 acc.
        return level == 0 ? GameData.carBase[id][baseIndex] : table[id][level - 1];
    }

    int Next(int[][] table, int baseIndex, int level)
    {
        // Clamping to the table length makes the next value equal the current one at the top
        // level.
        return Stat(table, baseIndex, Mathf.Min(level + 1, table[id].Length));
    }

    //最高级时返回 0，界面显示 MAX
    int NextCoins(int[] prices, int[][] table, int level)
    {
        // prices is indexed by the current level: with five upgrades, level 4 costs prices[4].
        return level < table[id].Length ? prices[level] : 0;
    }

    public int MaxSpeed { get { return Stat(GameData.carSpeed, 0, SpeedLevel); } }
    public int Brake { get { return Stat(GameData.carBrake, 1, BrakeLevel); } }
    public int Fuel { get { return Stat(GameData.carFuel, 2, FuelLevel); } }
    public int Acc { get { return Stat(GameData.carAcc, 3, AccLevel); } }

    public int NextMaxSpeed { get { return Next(GameData.carSpeed, 0, SpeedLevel); } }
    public int NextBrake { get { return Next(GameData.carBrake, 1, BrakeLevel); } }
    public int NextFuel { get { return Next(GameData.carFuel, 2, FuelLevel); } }
    public int NextAcc { get { return Next(GameData.carAcc, 3, AccLevel); } }

    public int NextSpeedCoins { get { return NextCoins(GameData.maxspeed, GameData.carSpeed, SpeedLevel); } }
    public int NextBrakeCoins { get { return NextCoins(GameData.brake, GameData.carBrake, BrakeLevel); } }
    public int NextFuelCoins { get { return NextCoins(GameData.fuel, GameData.carFuel, FuelLevel); } }
    public int NextAccCoins { get { return NextCoins(GameData.acc, GameData.carAcc, AccLevel); } }
}
