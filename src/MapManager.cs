/*
 * Creates 61 maps numbered 0 to 60, unlocks and selects only the first, and prepares a separate
 * Temp map that is not in mapList. It exposes itself through the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 地图管理类，管理地图的数据和游戏玩家是否解锁等信息
/// </summary>
public class MapManager
{
    public static MapManager Instance;
	//创建临时游戏地图存储（本地游戏，网络游戏）（普通模式单人，普通模式组队）
    public Map Temp;
    //当前选地图
    public Map currentMap;

    //所有地图信息
    public List<Map> mapList = new List<Map>();

    public MapManager()
    {
        // Each new construction overwrites Instance.
        Instance = this;
        for (int i = 0; i < 61; i++)
        {
            mapList.Add(new Map(i));
        }
        Temp = new Map();
        Temp.gameWay = Map.GameWay.No;
        Temp.passTime = 100;
        Temp.aiNum = 15;
        mapList[0].Locked = false; //第一张地图默认解锁
        currentMap = mapList[0];
    }
}
