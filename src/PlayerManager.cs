/*
 * Holds the one Player and changes its coin and ticket balances. The spend methods deduct only
 * when the balance covers the amount, and they report whether they did. MapLevel counts unlocked
 * maps through MapManager.Instance, so a MapManager must be constructed before it is read.
 */
using UnityEngine;

/// <summary>
/// 管理玩家的数据,保存的信息可以在这个类中定义
/// </summary>
public class PlayerManager
{
    public static PlayerManager Instance;
    public Player player;
    public PlayerManager()
    {
        Instance = this;
        player = new Player();
    }

    /// <summary>
    /// 添加金币
    /// </summary>
    /// <param name="num"></param>
    public void AddCoins(int num)
    {
        player.Coins += num;
    }

    /// <summary>
    /// 花费金币
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool GetCoins(int num)
    {
        // An equal amount passes: 50 coins and num 50 leave 0 and return true. On failure the
        // balance is left unchanged.
        if (num <= player.Coins)
        {
            player.Coins -= num;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 添加点卷
    /// </summary>
    /// <param name="num"></param>
    public void AddTickets(int num)
    {
        player.Tickets += num;
    }

    /// <summary>
    /// 花费点卷
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool GetTickets(int num)
    {
        if (num <= player.Tickets)
        {
            player.Tickets -= num;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家当前的等级
    /// </summary>
    public int MapLevel
    {
        get 
        {
            // The level is the count of unlocked maps, so it is 1 right after MapManager's
            // constructor runs.
            int unlocked = 0;
            for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
            {
                if (!MapManager.Instance.mapList[i].Locked)
                {
                    unlocked++;
                }
            }
            return unlocked; 
        }
    }

}
