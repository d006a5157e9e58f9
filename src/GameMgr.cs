/*
 * Holds menu flags and the live race state: the start and over flags, speed, distance, overtakes
 * and collected props. GamePlay writes these fields every frame, and the HUD and CountDown read
 * them. ShowPass and CheckPass decide career wins, and GameOver settles the race exactly once: it
 * pays coins, adds equal experience, unlocks the next career map, updates high scores and hands an
 * OverArgs to the result screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 全局状态：菜单标记和当前比赛
/// </summary>
public class GameMgr : Single<GameMgr>
{
    public bool menuBack;
    public bool isShowSign;
    public bool isGetCoins;
    public int tgcount;
    public GameState GameState;
    public string garageName = "Garage";

    public int aiNum;
    /// <summary>
    /// start gates input, spawning, timing and the per-frame loop; over blocks everything after the
    /// race ends.
    /// </summary>
    public bool start;
    public bool over;
    public float currentSpeed;
    public LineCarControl lineCarControl;
    public GameObject triggerScoreCar;
    /// <summary>
    /// Set while nitro is in use; LineCarControl burns fuel only when this is true and fuel
    /// remains.
    /// </summary>
    public bool useFull;
    public int currentCameraParentIndex;

    /// <summary>
    /// Prop counts collected in this race, compared with the target counts in CheckPass.
    /// </summary>
    public int yellow, green, blue;
    public int targetYellow, targetGreen, targetBlue;

    //超车数、距离（米）、最高速度
    public int miss;
    public float dis;
    public float highSpeed;

    /// <summary>
    /// Each overtake is worth 100 metres; for example 2500 m and 12 passes give 3700.
    /// </summary>
    public float Score
    {
        get { return dis + miss * 100; }
    }

    Map Map
    {
        get { return MapManager.Instance.currentMap; }
    }

    /// <summary>
    /// 超车：在超过的一侧显示得分
    /// </summary>
    public void ShowPass(float x)
    {
        // The pass label appears on the side where the overtaken car was, judged against the
        // player's x.
        GameInfoViewPresenter.Instance.ShowPass(x > lineCarControl.transform.position.x);
        miss++;
        if (Map.gameMode == Map.GameMode.CAREER && Map.gameType == Map.GameType.Miss)
        {
            // Shows the passes still needed, floored at 0 once the target is exceeded.
            GameInfoViewPresenter.Instance.UpdateMiss(Mathf.Max(0, Map.missNum - miss));
        }
        CheckPass();
    }

    /// <summary>
    /// 生涯地图的目标是否完成
    /// </summary>
    public void CheckPass()
    {
        // Only career maps have a target, and an ended race is never re-evaluated.
        if (over || Map.gameMode != Map.GameMode.CAREER)
            return;
        bool pass = false;
        switch (Map.gameType)
        {
            case Map.GameType.Prop:
                // All three colour counts must reach their targets. The targets are 0 outside Prop
                // maps.
                pass = yellow >= targetYellow && green >= targetGreen && blue >= targetBlue;
                break;
            case Map.GameType.Distance:
                pass = dis >= Map.distance;
                break;
            case Map.GameType.Miss:
                pass = miss >= Map.missNum;
                break;
        }
        if (pass)
        {
            GameOver(true, false);
        }
    }

    public void CarFull(bool b)
    {
        // The flame shows only when requested and there is fuel left.
        lineCarControl.flame.SetActive(b && lineCarControl.full > 0);
    }

    public void SetCameraParent()
    {
        // Cycles through the car's camera mounts; with 3 mounts, index 2 wraps to 0.
        SetCameraParent((currentCameraParentIndex + 1) % lineCarControl.cameraParents.Length);
    }

    public void SetCameraParent(int i)
    {
        currentCameraParentIndex = i;
        Transform cam = GamePlay.Instance.cameraTran;
        // Passing false keeps the camera's local transform values so that they refer to the new
        // parent, and the position is then zeroed onto the mount.
        cam.SetParent(lineCarControl.cameraParents[i], false);
        cam.localPosition = Vector3.zero;
    }

    /// <summary>
    /// false 停下比赛（输入、车流、计时），true 继续
    /// </summary>
    public void GamePause(bool b)
    {
        // Resuming after the race has ended leaves start false.
        start = b && !over;
    }

    public void ReStartGame()
    {
        // Reloading the scene runs GamePlay.Start again, which resets the race fields.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 比赛结束：结算金币、经验、解锁和最高分，显示结算面板
    /// </summary>
    public void GameOver(bool win, bool timeOver)
    {
        // A timeout and a collision can both call this; only the first call settles the race.
        if (over)
            return;
        over = true;
        start = false;
        Player player = PlayerManager.Instance.player;
        OverArgs oa = new OverArgs();
        oa.dis = dis;
        oa.miss = miss;
        oa.highSpeed = highSpeed;
        oa.score = Score;
        // Example: 2500 m, 12 passes and a top speed of 180.4 give 250 + 600 + 180 coins, plus the
        // map award on a win.
        oa.disCoins = (int)(dis / 10);
        oa.missCoins = miss * 50;
        oa.highSpeedCoins = (int)highSpeed;
        oa.awardCoins = win ? Map.award : 0;
        oa.coins = oa.disCoins + oa.missCoins + oa.highSpeedCoins + oa.awardCoins;

        // The level and experience before the reward are captured so the result screen can show
        // the change.
        oa.lastLevel = player.CurLevel;
        oa.lastExp = player.CurrentExp;
        oa.lastNeedExp = player.needExp;
        PlayerManager.Instance.AddCoins(oa.coins);
        // Experience gained equals the coins earned, which can raise several levels at once.
        player.AddExp(oa.coins);
        oa.currentLevel = player.CurLevel;
        oa.currentExp = player.CurrentExp;
        oa.currentNeedExp = player.needExp;

        // A win unlocks the next career map, unless this was the last one.
        if (win && Map.gameMode == Map.GameMode.CAREER && Map.Id + 1 < MapManager.Instance.mapList.Count)
        {
            MapManager.Instance.mapList[Map.Id + 1].Locked = false;
        }
        // Only endless and timed modes keep best scores, separately for one-way and two-way roads.
        bool one = Map.gameWay == Map.GameWay.One;
        if (Map.gameMode == Map.GameMode.ENDLESS)
        {
            if (one) player.EndLessOneScore = Mathf.Max(player.EndLessOneScore, oa.score);
            else player.EndLessTwoScore = Mathf.Max(player.EndLessTwoScore, oa.score);
        }
        if (Map.gameMode == Map.GameMode.TIME)
        {
            if (one) player.TimeOneScore = Mathf.Max(player.TimeOneScore, oa.score);
            else player.TimeTwoScore = Mathf.Max(player.TimeTwoScore, oa.score);
        }
        // A one-based number for display.
        oa.currentMapID = Map.Id + 1;
        oa.highLevel = PlayerManager.Instance.MapLevel;

        GameViewPresenter.Instance.HidePanel();
        OverViewPresenter.Instance.UpdateOverInfo(oa);
        OverViewPresenter.Instance.Show(win, timeOver);
    }
}
