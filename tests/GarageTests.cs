using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
    [Fact]
    public void MenuButtonsOpenTheGarageSettingsAndTheMoreAndQuitPanels()
    {
        var play = new Play("click btnSignClose");
        Assert.Contains("MenuViewPanel: [btnPlay]", play.Do("click btnBack"));
        Assert.Contains("SetViewPanel: [btnSound]", play.Do("click btnSet"));
        play.Do("click btnClose");
        Assert.Contains("ShareViewPanel: txtTitle \"MORE\"", play.Do("click btnMore"));
        Assert.DoesNotContain("btnYes", play.Screen);
        play.Do("click btnClose");
        Assert.Contains("ShareViewPanel: txtTitle \"QUIT\"", play.Do("click btnExit"));
        Assert.Contains("- ShareViewPanel: [btnNo]", play.Do("click btnNo"));
        Assert.Contains("ShareViewPanel: [btnYes]", play.Do("key Escape"));
        Assert.Contains("Application.Quit()", play.Do("click btnYes"));
        Assert.Contains("CarsViewPanel: [btnNextCar]", new Play("click btnSignClose", "click btnBack", "click btnPlay").Screen);
    }

    [Fact]
    public void CarsWrapRoundBothWaysAndShowTheirPriceAndLock()
    {
        var play = new Play("click btnSignClose");
        var last = play.Do("click btnPreCar");
        Assert.Contains("txtCarCoin \"100000\"", last);
        Assert.Contains("[btnBuyCar]", last);
        Assert.Contains("txtSpeed \"210\"", last);
        play.Do("click btnNextCar");
        Assert.DoesNotContain("btnBuyCar", play.Screen);
        Assert.Equal(0, CarManager.Instance.currentCar.id);
        play.Do("click btnNextCar", "click btnNextCar", "click btnNextCar", "click btnNextCar");
        Assert.Equal(0, CarManager.Instance.currentCar.id);
    }

    [Fact]
    public void BuyingACarNeedsItsPrice()
    {
        var play = new Play("click btnSignClose", "click btnNextCar");
        Assert.Contains("NOT Enough Coins", play.Do("click btnBuyCar"));
        Assert.True(CarManager.Instance.currentCar.Locked);
        Play.Player.Coins = 25000;
        Assert.Contains("Unlock Success", play.Do("click btnBuyCar"));
        Assert.False(CarManager.Instance.currentCar.Locked);
        Assert.Equal(5000, Play.Player.Coins);
        Assert.DoesNotContain("btnBuyCar", play.Screen);
    }

    [Fact]
    public void UpgradesRaiseEachStatToTheTopAndShowTheirOwnLevel()
    {
        var play = new Play("click btnSignClose");
        Play.Player.Coins = 100000;
        var up = play.Do("click btnUp", "click btnUpBrake");
        Assert.Contains("Upgrade Success", up);
        Assert.Contains("txtBrake \"24\"", up);
        play.Do("click btnUp");
        Assert.Contains("txtBrakeLevel \"LV2\"", play.Screen);
        Assert.Contains("txtSpeedLevel \"LV1\"", play.Screen);
        Assert.Contains("txtNextBrake \"28\"", play.Screen);
        Assert.Contains("txtBrakeUpCoins \"1600\"", play.Screen);
        for (int i = 0; i < 4; i++) play.Do("click btnUpBrake", "click btnUp");
        Assert.Contains("txtBrakeUpCoins \"MAX\"", play.Screen);
        Assert.Contains("txtNextBrake \"40\"", play.Screen);
        Assert.Contains("Highest Level", play.Do("click btnUpBrake"));
        Assert.Equal(100000 - 800 - 1600 - 2400 - 3200 - 4000, Play.Player.Coins);
    }

    [Fact]
    public void UpgradesRefuseALockedCarAndAShortPurse()
    {
        var play = new Play("click btnSignClose", "click btnNextCar", "click btnUp");
        Assert.Contains("Locked", play.Do("click btnUpSpeed"));
        Play.Player.Coins = 500;
        play.Do("click btnPreCar", "click btnUp");
        Assert.Contains("NOT Enough Coins", play.Do("click btnUpSpeed"));
        Assert.Equal(0, CarManager.Instance.currentCar.SpeedLevel);
    }

    [Fact]
    public void PaintingPreviewsAColourAndApplyKeepsItForAThousandCoins()
    {
        var play = new Play("click btnSignClose");
        Assert.Contains("txtSelectColor \"Pink\"", play.Do("click btnColor", "click btnColor3"));
        Assert.Contains("paint RGBA(1.000, 0.400, 0.700", play.Screen);
        Assert.Contains("paint RGBA(1.000, 0.000, 0.000", play.Do("click btnColorClose"));
        play.Do("click btnColor", "click btnColor6", "click btnApplyColor");
        Assert.Equal(Color.green, CarManager.Instance.currentCar.Color);
        Assert.Equal(4000, Play.Player.Coins);
        Play.Player.Coins = 0;
        Assert.Contains("NOT Enough Coins", play.Do("click btnColor", "click btnColor1", "click btnApplyColor"));
        Assert.Contains("paint RGBA(0.000, 1.000, 0.000", play.Do("click btnBack"));
        Assert.Contains("Locked", play.Do("click btnNextCar", "click btnColor"));
    }

    [Fact]
    public void DailySignInGivesTheDaysRewardAndRecordsTheTime()
    {
        var play = new Play();
        play.Do("click btnSign0");
        Assert.Equal(1, Play.Player.Tickets);
        Assert.Equal(1, Play.Player.SignDay);
        Assert.Equal(System.DateTime.Now.Day, Play.Player.Day);
        Assert.DoesNotContain("imgSign", play.Screen);
        void SignedAt(System.DateTime t) => (Play.Player.Year, Play.Player.Month, Play.Player.Day, Play.Player.Hour, Play.Player.Minute, Play.Player.Second) = (t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        var last = System.DateTime.Now.AddDays(-1).AddSeconds(30);
        SignedAt(last);
        CarsViewPresenter.Instance.ShowSign();
        Assert.Contains("txtSign1 \"00:00:", play.Screen);
        SignedAt(last.AddHours(-1));
        Assert.True(CarsViewPresenter.Instance.CheckTime());
    }

    [Fact]
    public void TheBonusWheelTakesATicketAndAwardsAfterTheSpin()
    {
        var play = new Play("click btnSignClose", "click btnBonus");
        Assert.DoesNotContain("Player:", play.Screen);
        play.Do("click btnBonusStart");
        Assert.DoesNotContain("(greyed)", play.Screen);
        Play.Player.Tickets = 2;
        play.Do("click btnBonusStart");
        CarsViewPresenter.Instance.BonusStart();
        Assert.Equal(1, Play.Player.Tickets);
        play.Do("wait 6");
        Assert.Contains("[btnBonusStart] (greyed)", play.Screen);
        var after = play.Do("wait 10");
        Assert.Contains("[btnBonusStart]", after);
        Assert.True(Play.Player.Coins > 5000 || Play.Player.Tickets > 1);
        Assert.Contains("Player:", play.Do("click btnBonusBack"));
    }

    [Fact]
    public void FreeCoinsAndTicketsComeAfterTheVideo()
    {
        var play = new Play("click btnSignClose");
        var coins = play.Do("click btnGetFree");
        Assert.Contains("Ads: rewarded video watched", coins);
        Assert.Contains("txtPlayerCoin \"6000\"", coins);
        Assert.Contains("txtPlayerTickets \"1\"", play.Do("click btnGetFreeTickets"));
        play.Do("click btnBack", "click btnGetFree");
        Assert.Equal(7000, Play.Player.Coins);
    }

    [Fact]
    public void SettingsMuteEverySourceToggleMirrorsAndKeepTheDropdowns()
    {
        var play = new Play("click btnSignClose", "click btnSet");
        Assert.Contains("[btnSound] Off", play.Do("click btnSound"));
        Assert.True(SetManager.Instance.audioList.All(a => a.mute));
        Assert.False(SoundManager.Instance.musicAudioCSource.isPlaying);
        play.Do("click btnSound");
        Assert.True(SoundManager.Instance.musicAudioCSource.isPlaying && !SoundManager.Instance.musicAudioCSource.mute);
        Assert.Contains("[btnMirrors] On", play.Do("click btnMirrors"));
        play.Do("pick dropCamera 2", "pick dropControl 1");
        Assert.Equal(2, SetManager.Instance.CameraType);
        Assert.Equal(1, SetManager.Instance.ControlType);
        Assert.Contains("- SetViewPanel: [btnSound]", play.Do("click btnClose"));
    }

    [Fact]
    public void PlatformLinksReachTheStoreAndTheLeaderboards()
    {
        var play = new Play("click btnSignClose");
        var garage = play.Do("click btnRate", "click btnShare", "click btnRank", "click btnLevel", "click btnGame1", "click btnGame2");
        Assert.Contains("Application.OpenURL(market://details?id=com.street.racing.car.traffic.speed.obdelin)", garage);
        Assert.Contains("Share: ", garage);
        Assert.Contains("Social.ReportScore(1, 1)", garage);
        Assert.Contains("Social.ShowAchievementsUI()", garage);
        Assert.Contains("id=com.example.racing.game2", garage);
        var menu = play.Do("click btnBack", "click btnRank", "click btnGame1");
        Assert.Contains("Social.ShowLeaderboardUI()", menu);
        Assert.Contains("id=com.moto.speed.city.racing.obdelin", menu);
    }

    [Fact]
    public void ATipShowsThenHides()
    {
        var play = new Play("click btnSignClose");
        Assert.Contains("TipViewPanel: txtMessage \"NOT Enough Coins\"", play.Do("click btnNextCar", "click btnBuyCar"));
        Assert.Contains("- TipViewPanel: txtMessage", play.Do("wait 2"));
    }

    [Fact]
    public void TheGarageShowsThePlayersLevelAndExp()
    {
        var play = new Play("click btnSignClose");
        Play.Player.AddExp(750);
        var garage = play.Do("click btnBack", "click btnPlay");
        Assert.Contains("CarsViewPanel: txtLevel \"2\"", garage);
        Assert.Contains("CarsViewPanel: imgLevel fill 0.25", garage);
    }
}
