/*
 * Tests the map screen reached from the garage, using the Play harness from the other test files.
 * Each test starts a new game, sends click and drag commands, and checks either the printed screen
 * text or the PlayerManager and MapManager singletons. Some tests write to Play.Player or
 * MapManager.Instance.mapList before clicking, so those writes must come before the commands that
 * read them. Play.Do clears the captured output on every call, so each assertion sees only what
 * its own commands printed.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void GarageNextShowsTheMapScreenAndThePromotionAtMostThreeTimes()
    {
        var play = new Play("click btnSignClose");
        var map = play.Do("click btnNext");
        // A new game enters the map with the values the garage starts with: 5000 coins, level 1,
        // and CAREER as the selected mode.
        Assert.Contains("MapViewPanel: txtCurrentCarName \"Falcon\"", map);
        Assert.Contains("MapViewPanel: txtPlayerCoin \"5000\"", map);
        Assert.Contains("MapViewPanel: txtLevel \"1\"", map);
        Assert.Contains("MapViewPanel: txtGameMode \"CAREER\"", map);
        Assert.Contains("PopularizeViewPanel: txtTgName", map);
        // The promotion panel's third game button is expected to open a store URL through
        // Application.OpenURL.
        Assert.Contains("Application.OpenURL(market://details?id=com.", play.Do("click btnGame3"));
        // The first visit counted as the first showing. This round trip goes back to the map once,
        // which is the second showing, so the next btnNext is the third.
        play.Do("click btnClose", "click btnBack", "click btnNext", "click btnClose", "click btnBack");
        Assert.Contains("PopularizeViewPanel", play.Do("click btnNext"));
        play.Do("click btnClose", "click btnBack");
        // A fourth visit must no longer show the panel, so the promotion appears at most three
        // times.
        Assert.DoesNotContain("PopularizeViewPanel", play.Do("click btnNext"));
    }

    [Fact]
    public void WaysOpenByLevelOrPurchaseAndNextWaitsForAnOpenWay()
    {
        var play = new Play("click btnSignClose", "click btnNext", "click btnClose");
        // Picking ENDLESS selects no way yet, so Next stays greyed. The locked two-way button
        // shows the label 3.
        var endless = play.Do("click btnENDLESS");
        Assert.Contains("txtGameMode \"ENDLESS\"", endless);
        Assert.Contains("[btnNext] (greyed)", endless);
        Assert.Contains("txtTwoWayLocked \"3\"", endless);
        Assert.Contains("[btnNext]", play.Do("click btnOneWay"));
        Play.Player.Coins = 4999;
        // With 4999 coins the purchase is refused. The next step shows that 5000 pays for it.
        Assert.Contains("NOT Enough Coins", play.Do("click btnTIMETRIAL", "click btnOneWayLocked"));
        Play.Player.Coins = 5000;
        Assert.Contains("Unlocked Succeed", play.Do("click btnOneWayLocked"));
        Assert.False(Play.Player.TimeOneWayLocked);
        // Buying the TIMETRIAL one-way road clears only that flag, and the two-way flag stays set.
        Assert.True(Play.Player.TimeTwoWayLocked);
        Play.Player.EndlessTwoWayLocked = false;
        Play.Player.EndLessTwoScore = 1234;
        // Clearing the lock flag directly and seeding a score shows that the endless two-way
        // button displays the stored high score.
        Assert.Contains("txtHighestScore \"1234\"", play.Do("click btnENDLESS", "click btnTwoWay"));
        Assert.Contains("txtGameMode \"FREE RIDE\"", play.Do("click btnFREERIDE"));
    }

    [Fact]
    public void ScenesAndWeathersSelectAndLockedOnesShowTheirLevel()
    {
        var play = new Play("click btnSignClose", "click btnNext", "click btnClose", "click btnENDLESS", "click btnOneWay");
        var scene = play.Do("click btnNext");
        // The scene screen opens on CITY. The dusk weather lock shows the label 2, and Play is
        // enabled.
        Assert.Contains("txtScene \"CITY\"", scene);
        Assert.Contains("txtWeatherDuskLocked \"2\"", scene);
        Assert.Contains("[btnPlay]", scene);
        // btnSecne3 switches to HIGHWAY. Its combination is locked, so Play turns grey.
        Assert.Contains("[btnPlay] (greyed)", play.Do("click btnSecne3"));
        Assert.Contains("txtScene \"HIGHWAY\"", play.Screen);
        Play.Player.Coins = 5000;
        play.Do("click btnWeatherNightLocked");
        // Buying night weather for scene 3 clears Scene3NightLocked, selects NIGHT, and re-enables
        // Play.
        Assert.False(Play.Player.Scene3NightLocked);
        Assert.Contains("txtWeather \"NIGHT\"", play.Screen);
        Assert.Contains("[btnPlay]", play.Screen);
        Assert.DoesNotContain("(greyed)", play.Screen);
        Assert.Contains("MapViewPanel: imgSelectModePanel", play.Do("click btnBack"));
        // Back goes one step at a time: from scenes to the mode selection, then to the garage.
        Assert.Contains("CarsViewPanel", play.Do("click btnBack"));
    }

    [Fact]
    public void TheCareerMapShowsLocksGoalsAndDragsWithinItsBounds()
    {
        var play = new Play("click btnSignClose");
        // Opening map 1 before entering makes it the current map. Map 0 shows as done and map 2
        // stays locked.
        MapManager.Instance.mapList[1].Locked = false;
        var career = play.Do("click btnNext", "click btnClose", "click btnNext");
        Assert.Contains("MapViewPanel: 1 current", career);
        Assert.Contains("MapViewPanel: 0 ok", career);
        Assert.Contains("MapViewPanel: 2 locked", career);
        Assert.Contains("txtMapID \"2\"", career);
        var miss = play.Do("click 2");
        // A locked map still shows its goal, with the figures in green. Play stays grey.
        Assert.Contains("txtMiss \"OverTake <color=#28ff00ff>5</color> Cars In <color=#28ff00ff>62</color> Seconds\"", miss);
        Assert.Contains("[btnPlay] (greyed)", miss);
        Assert.Contains("txtYellowNum \"1\"", play.Do("click 0"));
        play.Do("drag imgMaps -300 -200");
        var moved = play.Host.Find("imgMaps").transform.localPosition;
        // Dragging by (-300, -200) must move the map at least that far on both axes, while x stays
        // above -400.
        Assert.True(moved.x <= -300 && moved.y <= -200 && moved.x > -400);
        play.Do("drag imgMaps 500 9000");
        // From about (-300, -200), a drag of (500, 9000) would pass the origin. The map stops at
        // zero, which is its upper bound on both axes.
        Assert.Equal(Vector3.zero, play.Host.Find("imgMaps").transform.localPosition);
        Assert.Contains("- MapViewPanel: txtMapID", play.Do("click btnBack"));
    }

    [Fact]
    public void PlayLoadsTheChosenSceneAfterTheAd()
    {
        var play = new Play("click btnSignClose", "click btnNext", "click btnClose", "click btnFREERIDE", "click btnOneWay", "click btnNext");
        Play.Player.Scene2DayLocked = false;
        var load = play.Do("click btnSecne2", "click btnPlay", "wait 0.1");
        Assert.Contains("Ads: interstitial shown", load);
        Assert.Contains("GameViewPanel: [btnPause]", load);
        // btnSecne2 leads to the scene named Play2, and the mode and way chosen earlier are stored
        // on currentMap.
        Assert.Equal("Play2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(Map.GameMode.FREE, MapManager.Instance.currentMap.gameMode);
        Assert.Equal(Map.GameWay.One, MapManager.Instance.currentMap.gameWay);
    }

    [Fact]
    public void RankLevelAndFreeCoinsWorkFromTheMapScreen()
    {
        var play = new Play("click btnSignClose", "click btnNext", "click btnClose");
        var links = play.Do("click btnRank", "click btnLevel", "click btnGetFree");
        Assert.Contains("Social.ReportScore(1, 1)", links);
        Assert.Contains("Social.ReportProgress(level1, 100)", links);
        // Free coins add 1000: 5000 becomes 6000.
        Assert.Contains("MapViewPanel: txtPlayerCoin \"6000\"", links);
    }
}
