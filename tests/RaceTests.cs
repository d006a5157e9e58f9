/*
 * Tests driving a race started by Race.Career or Race.Mode, checking the car, camera, traffic and
 * pause state through the GameMgr, PoolW, GamePlay and SoundManager singletons. The down, up and
 * tilt commands hold inputs, and wait advances time, so each assertion depends on how long the
 * waits before it ran. Values read at one moment, such as a distance, a countdown or a lane's car
 * count, are compared after later waits to show that something changed or stayed still.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Re-read on every access, so after a restart or a new race it returns the current race's car.
    /// </summary>
    static LineCarControl Car => GameMgr.Instance.lineCarControl;

    [Fact]
    public void TheRaceStartsWithThePaintedCarTheSettingsAndTheGoal()
    {
        // The garage choices must carry into the race: color 6, mirrors, camera view 1 and control
        // scheme 2.
        var play = new Play("click btnSignClose", "click btnColor", "click btnColor6", "click btnApplyColor",
            "click btnSet", "click btnMirrors", "pick dropCamera 1", "pick dropControl 2", "click btnClose");
        MapManager.Instance.mapList[0].Locked = false;
        var race = play.Do("click btnNext", "click btnNext", "click btnPlay", "wait 0.1");
        // Color 6 is expected to paint the car green, with RGBA starting 0, 1, 0.
        Assert.Contains("Player: Car0(Clone) paint RGBA(0.000, 1.000, 0.000", race);
        Assert.Contains("GameViewPanel: [btnThrottleW]", race);
        // Control scheme 2 shows the W throttle buttons and not the G ones.
        Assert.DoesNotContain("btnThrottleG", race);
        Assert.Contains("GameInfoViewPanel: txtYellow \"1\"", race);
        // Map 0 starts with a goal of 1 yellow and 60 seconds on the clock.
        Assert.Contains("GameInfoViewPanel: txtTime \"60\"", race);
        Assert.Same(Car.cameraParents[1], GamePlay.Instance.cameraTran.parent);
        Assert.True(play.Host.Find("Mirror").activeSelf);
        Assert.Same(Car, InputSystem.inputSystem.lineCarControl);
    }

    [Fact]
    public void ThrottleBrakeAndSteeringDriveTheCarWithinTheRoad()
    {
        var play = Race.Career(0, "down btnThrottleG", "wait 6");
        // Six seconds of throttle reach the top speed of 150 in gear 6, the speed the garage shows
        // for the starting car.
        Assert.Equal(150, GameMgr.Instance.currentSpeed, 1);
        Assert.Contains("GameInfoViewPanel: txtCurrentSpeed \"150\"", play.Screen);
        Assert.Contains("GameInfoViewPanel: txtCurrentGear \"6\"", play.Screen);
        play.Do("down btnBrakeG", "wait 1");
        Assert.True(Car.rearLight.activeSelf);
        Assert.True(GameMgr.Instance.currentSpeed < 100);
        play.Do("up btnBrakeG", "tilt -1", "wait 3");
        // Three seconds of full left tilt pin the car at x = -6, the left edge. Holding the right
        // steer button later pins it at +6.
        Assert.Equal(-6, Car.transform.position.x);
        play.Do("tilt 0", "pick dropControl 1");
        // Changing the control scheme mid-race must not move the car.
        Assert.Equal(-6, Car.transform.position.x);
        play.Do("click btnPause", "click btnShowSet", "pick dropControl 1", "click btnClose", "click btnResume", "down btnSteerRight", "wait 3");
        Assert.Equal(6, Car.transform.position.x);
        play.Do("up btnSteerRight", "click btnPause", "click btnShowSet", "pick dropControl 2", "click btnClose", "click btnResume");
        play.Do("drag SteeringWheel -100 0", "wait 0.5");
        Assert.True(Car.transform.position.x < 3);
        float x = Car.transform.position.x;
        play.Do("up SteeringWheel", "wait 1");
        // After the wheel is released, the car keeps its x, checked to one decimal place.
        Assert.Equal(x, Car.transform.position.x, 1);
        Assert.True(GameMgr.Instance.dis > 200);
    }

    [Fact]
    public void NitroPassesTheTopSpeedWhileItLasts()
    {
        // Nitro starts from the 150 top speed, so any reading above 160 can only come from the
        // boost.
        var play = Race.Career(0, "down btnThrottleG", "wait 6", "down btnFull", "wait 1");
        Assert.True(GameMgr.Instance.currentSpeed > 160);
        Assert.True(Car.flame.activeSelf);
        Assert.Contains("GameViewPanel: imgFull fill 0.20", play.Screen);
        play.Do("wait 2");
        // Three seconds into the boost, the speed levels off at 195.
        Assert.Equal(195, GameMgr.Instance.currentSpeed, 1);
        play.Do("wait 3");
        // By six seconds of holding, the nitro store is empty and the flame goes out, even though
        // the button is still down.
        Assert.Equal(0, Car.full);
        Assert.False(Car.flame.activeSelf);
        play.Do("up btnFull", "wait 2");
        // Two seconds after release, the speed settles back to 150.
        Assert.Equal(150, GameMgr.Instance.currentSpeed, 1);
    }

    [Fact]
    public void HornTogglesTheLightsAndTheCameraButtonCyclesTheViews()
    {
        var play = Race.Career(0, "click btnHorn");
        Assert.True(Car.carLight.activeSelf);
        Assert.Equal("Car_Horn2", SoundManager.Instance.audioSource.clip.name);
        play.Do("click btnCamera");
        Assert.Equal(1, GameMgr.Instance.currentCameraParentIndex);
        Assert.Same(Car.cameraParents[1], GamePlay.Instance.cameraTran.parent);
        play.Do("click btnHorn", "click btnCamera", "click btnCamera", "click btnCamera");
        Assert.False(Car.carLight.activeSelf);
        // One click gives view 1, and three more give 2, 3 and then 0, so the button cycles
        // through four views. A second horn turns the lights off.
        Assert.Equal(0, GameMgr.Instance.currentCameraParentIndex);
    }

    [Fact]
    public void TrafficFillsToTheMapsNumberAndIsHiddenAndReused()
    {
        var play = Race.Career(0, "wait 20");
        var active = PoolW.Instance.caraiActive;
        // After 20 seconds, the active traffic equals map 0's aiNum, and none of it drives in
        // reverse.
        Assert.Equal(MapManager.Instance.mapList[0].aiNum, active.Count);
        Assert.DoesNotContain(active, c => c.GetComponent<CarAI>().way == Way.Reverse);
        var first = active[0];
        play.Do("touch HideTrigger " + first.name);
        Assert.False(first.activeSelf);
        play.Do("wait 5");
        // A car hidden by HideTrigger comes back within five seconds, and the active count is 8.
        Assert.True(first.activeSelf);
        Assert.Equal(8, active.Count);
        Assert.Contains("Prop: Prop", play.Screen);
        Assert.Contains("AddTime: AddTime(Clone)", play.Screen);
        play.Do("touch Car0 RoadTrigger0");
        // Touching RoadTrigger0 moves Road0 to z = 400.
        Assert.Equal(400, play.Host.Find("Road0").transform.localPosition.z);
        // Map 1 spawns no props, map 3 has reverse traffic on the negative-x side, and FREERIDE
        // has no AddTime pickups.
        Assert.DoesNotContain("Prop: Prop", Race.Career(1, "wait 20").Screen);
        Race.Career(3, "wait 20");
        Assert.Contains(PoolW.Instance.caraiActive, c => c.GetComponent<CarAI>().way == Way.Reverse && c.transform.position.x < 0);
        Assert.DoesNotContain("AddTime", Race.Mode("FREERIDE", "wait 20").Screen);
    }

    [Fact]
    public void ASpawnerWaitsWhileACarStandsOnIt()
    {
        var play = Race.Career(0);
        // Raising aiNum to 100 keeps the traffic limit from stopping spawns, so only the blocked
        // spawner can hold a lane's count still.
        GameMgr.Instance.aiNum = 100;
        play.Do("wait 6");
        var lane = PoolW.Instance.caraiActive.First(c => c.transform.position.x == -6);
        int count = PoolW.Instance.caraiActive.Count(c => c.transform.position.x == -6);
        play.Do("touch SpawnCar0 " + lane.name, "wait 15");
        // While a car stands on SpawnCar0, the count of cars at x = -6 stays the same over 15
        // seconds. After the car leaves, it grows.
        Assert.Equal(count, PoolW.Instance.caraiActive.Count(c => c.transform.position.x == -6));
        play.Do("leave SpawnCar0 " + lane.name, "wait 6");
        Assert.True(PoolW.Instance.caraiActive.Count(c => c.transform.position.x == -6) > count);
    }

    [Fact]
    public void PauseStopsTheRaceAndItsSettingsApplyAtOnce()
    {
        var play = Race.Career(0, "down btnThrottleG", "wait 2");
        var pause = play.Do("click btnPause");
        Assert.Contains("Ads: interstitial shown", pause);
        Assert.Contains("PauseViewPanel: [btnResume]", pause);
        float dis = GameMgr.Instance.dis;
        float time = GamePlay.Instance.countDown.time;
        var ai = PoolW.Instance.caraiActive[0].transform.position;
        play.Do("wait 3");
        Assert.Equal(dis, GameMgr.Instance.dis);
        Assert.Equal(time, GamePlay.Instance.countDown.time);
        // Pausing shows an interstitial ad and freezes the distance, the countdown and the traffic
        // positions for three seconds.
        Assert.Equal(ai, PoolW.Instance.caraiActive[0].transform.position);
        Assert.False(Car.lineCarAudio.source.enabled);
        play.Do("click btnShowSet", "click btnSound", "click btnMirrors", "pick dropCamera 3");
        Assert.True(Car.lineCarAudio.source.mute);
        Assert.True(play.Host.Find("Mirror") != null);
        // Settings changed while paused take effect at once: sound mutes, the mirror appears, and
        // camera 3 is used.
        Assert.Same(Car.cameraParents[3], GamePlay.Instance.cameraTran.parent);
        Assert.Contains("Social.ReportScore", play.Do("click btnClose", "click btnRank", "click btnLevel", "click btnGame1", "click btnGame2"));
        play.Do("click btnResume", "wait 1");
        Assert.True(GameMgr.Instance.dis > dis);
        Assert.True(Car.lineCarAudio.source.enabled);
        play.Do("click btnPause", "click btnRestart", "wait 0.1");
        // Restart sets the distance back to 0.
        Assert.Equal(0, GameMgr.Instance.dis, 0);
        Assert.Contains("MenuViewPanel: [btnPlay]", play.Do("click btnPause", "click btnMenu", "wait 0.1"));
    }
}
