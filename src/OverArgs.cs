/*
 * Holds end-of-run results: score, coins and the amounts from misses, distance and top speed, the
 * map ID, and the level and experience values before and after.
 */
using UnityEngine;

public class OverArgs
{
    public float score;
    public int coins;
    public float dis;
    public int miss;
    public float highSpeed;

    public int missCoins;
    public int disCoins;
    public int highSpeedCoins;

    public int awardCoins;

    public int currentMapID;

    public int highLevel;

    public int lastLevel;
    public float lastExp;
    public float lastNeedExp;

    public int currentLevel;
    public float currentExp;
    public float currentNeedExp;
}
