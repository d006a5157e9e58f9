/*
 * Tests how a race ends: overtakes, props, the clock, crashes and the result screen. Each test
 * starts a race through Race.Career or Race.Mode and sets traffic positions or sends touch and
 * leave commands on named triggers. Goal counts are shown in GameInfoViewPanel, and the end of a
 * race appears as OverViewPanel with a COMPLETE or FAILED title. The result tests also check what
 * the end writes back to Play.Player and MapManager.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
    /// <summary>
    /// The name of the first active traffic car, re-read on every use.
    /// </summary>
    static string AI => PoolW.Instance.caraiActive[0].name;

    [Fact]
    public void OvertakesCountAt80AndShowOnThePassedSide()
    {
        // Map 2 asks for 5 overtakes, the same figure its goal text shows on the map screen.
        var play = Race.Career(2, "wait 4");
        Assert.Contains("GameInfoViewPanel: txtMiss \"5\"", play.Screen);
        play.Do("leave TriggerScore " + AI);
        // A pass at standing speed adds nothing, so miss stays 0.
        Assert.Equal(0, GameMgr.Instance.miss);
        play.Do("down btnThrottleG", "wait 4");
        PoolW.Instance.caraiActive[0].transform.position = new Vector3(-6, 0, 0);
        var pass = play.Do("leave TriggerScore " + AI);
        Assert.Contains("GameInfoViewPanel: txtPassScoreLeft", pass);
        // One counted pass brings the display from 5 to 4. A car at x = -6 shows the left-side
        // label, and one at x = 6 shows the right.
        Assert.Contains("GameInfoViewPanel: txtMiss \"4\"", pass);
        Assert.True(play.Host.Find("TriggerScore").GetComponent<AudioSource>().isPlaying);
        PoolW.Instance.caraiActive[1].transform.position = new Vector3(6, 0, 0);
        Assert.Contains("txtPassScoreRight", play.Do("leave TriggerScore " + PoolW.Instance.caraiActive[1].name));
        play.Do("leave TriggerScore " + AI, "leave TriggerScore " + AI);
        // Passes 3 and 4 do not end the race. The fifth pass reaches the goal and shows COMPLETE.
        Assert.False(GameMgr.Instance.over);
        Assert.Contains("OverViewPanel: txtTitle \"COMPLETE\"", play.Do("leave TriggerScore " + AI));
    }

    [Fact]
    public void PropsCountDownToDoneAndAllThreeWinAPropMap()
    {
        var play = Race.Career(0);
        string[] names = { "Prop0", "Prop1", "Prop2" };
        // Three props are taken from the pool so that each touch has an object to hit.
        foreach (var n in names) PoolManager.Instance.GetObject(n);
        var yellow = play.Do("touch Car0 Prop0");
        // Map 0 needs 1 yellow, so the first prop already shows DONE, plays the coin sound, and
        // removes the prop.
        Assert.Contains("GameInfoViewPanel: txtYellow \"DONE\"", yellow);
        Assert.Equal("coins", SoundManager.Instance.audioSource.clip.name);
        Assert.DoesNotContain("Prop: Prop0", play.Screen);
        Assert.Equal(1, GameMgr.Instance.yellow);
        Assert.DoesNotContain("OverViewPanel", play.Do("touch Car0 Prop1"));
        // A second prop does not end the race, but the third does.
        Assert.Contains("OverViewPanel: txtTitle \"COMPLETE\"", play.Do("touch Car0 Prop2"));
    }

    [Fact]
    public void TheClockTurnsRedUnderTenTakesAddTimeAndEndsTheRaceAtZero()
    {
        var play = Race.Career(0, "wait 51");
        var info = GameInfoViewPresenter.Instance;
        // 60 - 51 leaves 9 seconds, so the clock turns red and cs is enabled.
        Assert.Contains("GameInfoViewPanel: txtTime \"9\"", play.Screen);
        Assert.Equal(Color.red, info.ViewComponent.txtTime.color);
        Assert.True(info.cs.enabled);
        play.Do("wait 2", "touch Car0 AddTime");
        // AddTime turns the clock green again, disables cs and resets its scale.
        Assert.Equal(Color.green, info.ViewComponent.txtTime.color);
        Assert.False(info.cs.enabled);
        Assert.Equal(Vector3.one, info.ViewComponent.txtTime.transform.localScale);
        var over = play.Do("wait 18");
        // Running out of time gives FAILED with imgOver and without the crash image.
        Assert.Contains("OverViewPanel: txtTitle \"FAILED\"", over);
        Assert.Contains("OverViewPanel: imgOver", over);
        Assert.DoesNotContain("imgCrashed", over);
        // TIMETRIAL shows 95 after 5 seconds, so its clock starts at 100.
        Assert.Contains("GameInfoViewPanel: txtTime \"95\"", Race.Mode("TIMETRIAL", "wait 5").Screen);
        var free = Race.Mode("FREERIDE", "wait 100");
        Assert.False(GameMgr.Instance.over);
        // FREERIDE never ends on time and shows no clock, even after 100 seconds.
        Assert.DoesNotContain("txtTime", free.Screen);
    }

    [Fact]
    public void ACrashEndsOnTheCrashedImageAndCancelShowsTheResults()
    {
        var play = Race.Career(0, "wait 3");
        var crash = play.Do("touch Car0 " + AI);
        Assert.Contains("OverViewPanel: [btnCancel]", crash);
        Assert.DoesNotContain("imgOver", crash);
        // A crash shows only the Cancel button first, without imgOver, and plays the Failed clip.
        Assert.Equal("Failed", SoundManager.Instance.audioSource.clip.name);
        var results = play.Do("click btnCancel", "wait 3");
        Assert.Contains("OverViewPanel: txtDistance", results);
        // Cancel leads to the results, and the Cancel button leaves the screen.
        Assert.Contains("- OverViewPanel: [btnCancel]", results);
    }

    [Fact]
    public void ResultsPayTheRaceUnlockTheNextMapAndLeadOn()
    {
        var play = Race.Career(1, "down btnThrottleG", "wait 20");
        Assert.Contains("GameInfoViewPanel: imgDis fill 0.6", play.Screen);
        Assert.Contains("OverViewPanel: txtTitle \"COMPLETE\"", play.Do("wait 15"));
        // The fill is 0.6 after 20 seconds of throttle, and the race completes with at least 1100
        // distance.
        Assert.True(GameMgr.Instance.dis >= 1100);
        var screen = play.Screen;
        Assert.Contains("OverViewPanel: txtAwardc \"600\"", screen);
        Assert.Contains("OverViewPanel: imgRate", screen);
        Assert.Contains("OverViewPanel: [btnNext]", screen);
        Assert.DoesNotContain("(greyed)", screen);
        Assert.False(MapManager.Instance.mapList[2].Locked);
        Assert.Contains("OverViewPanel: txtHighLevel \"3\"", screen);
        Assert.Contains("OverViewPanel: txtCurrentLevel \"2\"", screen);
        // The player ends above 5600 coins, so the payout is more than the 600 award shown.
        Assert.True(Play.Player.Coins > 5000 + 600);
        Assert.True(Play.Player.CurLevel > 1);
        Assert.False(Play.Player.TimeOneWayLocked);
        // The level bar's x scale equals CurrentExp divided by needExp, to two decimal places.
        Assert.Equal(Play.Player.CurrentExp / Play.Player.needExp, play.Host.Find("imgLevel").transform.localScale.x, 2);
        play.Do("click btnClose");
        Assert.DoesNotContain("imgRate", play.Screen);
        Assert.Contains("Application.OpenURL", play.Do("click btnRate", "click btnShare", "click btnRank", "click btnLevel", "click btnGame1", "click btnFree"));
        play.Do("click btnNext", "wait 0.1");
        Assert.Equal(2, MapManager.Instance.currentMap.Id);
        // Next starts the unlocked map with Id 2 in the scene named Play0.
        Assert.Equal("Play0", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EndlessKeepsTheBestScoreOfItsWayAndTheRatePromptShowsTwice()
    {
        var play = Race.Mode("ENDLESS", "down btnThrottleG", "wait 5");
        play.Do("touch Car0 " + AI, "click btnCancel", "wait 3");
        float best = Play.Player.EndLessOneScore;
        Assert.True(best > 0);
        Assert.Contains("OverViewPanel: imgRate", play.Screen);
        // ENDLESS stores a best score for its way, and Next stays grey because there is no next
        // map.
        Assert.Contains("OverViewPanel: [btnNext] (greyed)", play.Screen);
        play.Do("click btnRestart", "wait 4");
        play.Do("touch Car0 " + AI, "click btnCancel", "wait 3");
        // A later run that does not beat the best leaves the stored score unchanged.
        Assert.Equal(best, Play.Player.EndLessOneScore);
        Assert.Contains("OverViewPanel: imgRate", play.Screen);
        play.Do("click btnRestart", "wait 4");
        play.Do("touch Car0 " + AI, "click btnCancel", "wait 3");
        // The rate prompt shows after the first two results but not the third.
        Assert.DoesNotContain("imgRate", play.Screen);
        Assert.Contains("MenuViewPanel: [btnPlay]", play.Do("click btnMenu", "wait 0.1"));
    }
}
