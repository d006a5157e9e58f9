/*
 * Drives the car-selection screen: it reacts to view events by browsing cars, buying and upgrading
 * them, previewing and applying paint colors, and granting daily sign-in rewards. It reads and
 * writes state on CarManager.Instance and PlayerManager.Instance and pushes the results to the
 * CarsView. ShowPanel must run first, because ShowCar caches the shown car's PlayShare, which the
 * color previews later write to. Paid actions follow one pattern: reject locked or maxed cars with
 * a tip, check the coins, change the car, then refresh the view. The sign-in flow stores the claim
 * time as six separate player fields and compares them against the clock in CheckTime.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView> {
    /// <summary>
    /// Cached PlayShare of the car model on screen, replaced by every ShowCar call. ChangeColor and
    /// ShowCarColor write to its body material, so it is null until a car has been shown.
    /// </summary>
    PlayShare playShare;

    public int carid;

    /// <summary>
    /// Order matters: ShowCurrCar runs before anything touches playShare. Background music starts
    /// only when the music source has no clip yet, so returning to this screen does not restart it.
    /// The sign-in panel opens automatically only while GameMgr.isShowSign is false, and ShowSign
    /// sets that flag, so the panel pops up once until the flag is cleared elsewhere.
    /// </summary>
    public override void ShowPanel() {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        UpdateTickets();
        ViewComponent.ShowPlayerLevel(PlayerManager.Instance.player.CurLevel, PlayerManager.Instance.player.CurrentExp,
            PlayerManager.Instance.player.needExp);

        if (SoundManager.Instance != null && SoundManager.Instance.musicAudioCSource.clip == null) {
            SoundManager.Instance.PlayBGM(MusicName.BGMName0);
            SoundManager.Instance.BGMVolume = 1;
        }

        GameMgr.Instance.menuBack = true;
        if (!GameMgr.Instance.isShowSign) {
            ShowSign();
        }
    }

    /// <summary>
    /// Also closes the settings panel, which may have been opened from this screen through
    /// ViewEvent.Set.
    /// </summary>
    public override void HidePanel() {
        base.HidePanel();
        SetViewPresenter.Instance.HidePanel();
    }

    /// <summary>
    /// Dispatches one view event. The object o carries the payload (ColorArgs for ChangeColor, an
    /// int for Upgrade and Sign), and a payload of the wrong type throws InvalidCastException at
    /// the cast. The click sound after the switch plays for every event, including ones no case
    /// handles.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o) {
        switch (ve) {
            case ViewEvent.Back:
                HidePanel();
                MenuViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Next:
                HidePanel();
                MapViewPresenter.Instance.ShowPanel();
                MapViewPresenter.Instance.ShowSelectByCar();
                MapViewPresenter.Instance.ShowSelectByMode();
                PopularizeViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.PreCar:
                ShowPreCar();
                break;
            case ViewEvent.NextCar:
                ShowNextCar();

                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.FreeCoins:
                // Free coins and free tickets use the same GameManager call. The isGetCoins flag
                // set just before the call is the only difference between the two events.
                GameMgr.Instance.isGetCoins = true;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.FreeTickets:
                GameMgr.Instance.isGetCoins = false;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.ColorRest:
                ShowCarColor();
                break;
            case ViewEvent.ShowColor:
                ShowColorPanel();
                break;
            case ViewEvent.ChangeColor: {
                ColorArgs color = (ColorArgs) o;
                // Preview only: the material and CarManager.currentColor change, but the car's
                // saved Color stays the same until ApplyColor. ColorRest restores the saved color
                // through ShowCarColor.
                playShare.bodyMaterial.SetColor("_DiffuseColor", color.color);
                ViewComponent.txtSelectColor.text = color.colorName;
                CarManager.Instance.currentColor = color.color;
            }
                break;
            case ViewEvent.ApplyColor:
                ApplyColor();
                break;
            case ViewEvent.Upgrade: {
                int upgradeType = (int) o;
                Upgrade(upgradeType);
            }
                break;
            case ViewEvent.Bonus:
                BonusStart();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MapLevel, 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.MapLevel);
                break;
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowSeting();
                break;
            case ViewEvent.Sign: {
                int day = (int) o;
                GetSignAward(day);
            }
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.example.racing.game1");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.example.racing.game2");
                break;
        }

        SoundManager.Instance.PlayAudio(MusicName.click);
    }

    public void ShowCurrCar() {
        // Shows the saved current car and resets the pending color to the car's saved one,
        // discarding any preview that was not applied.
        ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.Color;
    }

    /// <summary>
    /// 显示下一辆车
    /// </summary>
    void ShowNextCar() {
        // carInfo is read from currentCar after GetNextCar returns. The stats shown are therefore
        // whatever CarManager holds as current at that point, while the model is chosen by the
        // returned id.
        ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.Color;
    }

    /// <summary>
    /// 显示上一辆车
    /// </summary>
    void ShowPreCar() {
        ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.Color;
    }

    /// <summary>
    /// Swaps the displayed model first, because the PlayShare must come from the newly shown object
    /// before its color is set.
    /// </summary>
    void ShowCar(int id, Car carInfo) {
        ViewComponent.ShowCar(id);
        playShare = ViewComponent.CurrCarObj.GetComponent<PlayShare>();
        ShowCarColor();
        ViewComponent.UpdateInfo(carInfo);
    }

    /// <summary>
    /// 显示当前车的颜色
    /// </summary>
    public void ShowCarColor() {
        playShare.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.Color);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.Color;
    }

    /// <summary>
    /// 更新角色金币
    /// </summary>
    public void UpdateCoin() {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    /// <summary>
    /// 更新角色代币券
    /// </summary>
    public void UpdateTickets() {
        ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
    }

    /// <summary>
    /// 购买车
    /// </summary>
    void BuyCar() {
        // Coins are checked and subtracted directly here, unlike upgrades and paint, which go
        // through PlayerManager.GetCoins.
        if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price) {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
            return;
        }

        // The car is unlocked before the coins are deducted. The view's lock state is copied from
        // the car so that it matches the model.
        CarManager.Instance.currentCar.Locked = false;
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;

        PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
        UpdateCoin();
        TipViewPresenter.Instance.UpdateTipMessage("Unlock Success");
    }

    /// <summary>
    /// 调出换色面板
    /// </summary>
    void ShowColorPanel() {
        // Locked cars cannot open the color panel, and the tip is the only feedback.
        if (CarManager.Instance.currentCar.Locked) {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }

        ViewComponent.OnBtnShowColor();
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="i"></param>
    void Upgrade(int i) {
        // Maps the Upgrade payload to a stat: 0 is speed, 1 is brake, 2 is fuel and 3 is acc. Any
        // other value does nothing, though Execute still plays the click.
        switch (i) {
            case 0:
                UpSpeed();
                break;
            case 1:
                UpBrake();
                break;
            case 2:
                UpFuel();
                break;
            case 3:
                UpAcc();
                break;
        }
    }

    /// <summary>
    /// 上传速度
    /// </summary>
    void UpSpeed() {
        if (CarManager.Instance.currentCar.Locked) {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }

        // The level is capped at the length of this car's carSpeed row, so a row of 5 entries
        // makes 5 the top level. Below the cap, the current level indexes GameData.maxspeed for
        // the price: going from level 2 to level 3 costs maxspeed[2].
        if (CarManager.Instance.currentCar.SpeedLevel ==
            GameData.carSpeed[CarManager.Instance.currentCar.id].Length) {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.maxspeed[CarManager.Instance.currentCar.SpeedLevel])) {
            CarManager.Instance.currentCar.SpeedLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        } else {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// 上传刹车
    /// </summary>
    void UpBrake() {
        if (CarManager.Instance.currentCar.Locked) {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }

        // Same cap and price rule as speed, with carBrake setting the cap and brake setting the
        // price.
        if (CarManager.Instance.currentCar.BrakeLevel ==
            GameData.carBrake[CarManager.Instance.currentCar.id].Length) {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.brake[CarManager.Instance.currentCar.BrakeLevel])) {
            CarManager.Instance.currentCar.BrakeLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        } else {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// 上传加速
    /// </summary>
    void UpFuel() {
        if (CarManager.Instance.currentCar.Locked) {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }

        // Same rule, with carFuel setting the cap and fuel setting the price.
        if (CarManager.Instance.currentCar.FuelLevel == GameData.carFuel[CarManager.Instance.currentCar.id].Length) {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.fuel[CarManager.Instance.currentCar.FuelLevel])) {
            CarManager.Instance.currentCar.FuelLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        } else {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// 上传稳定
    /// </summary>
    void UpAcc() {
        if (CarManager.Instance.currentCar.Locked) {
            TipViewPresenter.Instance.UpdateTipMessage("Locked");
            return;
        }

        // Same rule, with carAcc setting the cap and acc setting the price.
        if (CarManager.Instance.currentCar.AccLevel == GameData.carAcc[CarManager.Instance.currentCar.id].Length) {
            TipViewPresenter.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.acc[CarManager.Instance.currentCar.AccLevel])) {
            CarManager.Instance.currentCar.AccLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            TipViewPresenter.Instance.UpdateTipMessage("Upgrade Success");
        } else {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// 应用颜色
    /// </summary>
    public void ApplyColor() {
        // Commits the previewed color for a flat 1000 coins, gated by PlayerManager.GetCoins. On
        // success, the same view call that opened the color panel is made again. On failure, the
        // preview stays on the model and in currentColor.
        if (PlayerManager.Instance.GetCoins(1000)) {
            UpdateCoin();
            CarManager.Instance.currentCar.Color = CarManager.Instance.currentColor;
            TipViewPresenter.Instance.UpdateTipMessage("Success");
            ViewComponent.OnBtnShowColor();
        } else {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// 点击了抓娃娃
    /// </summary>
    public void BonusStart() {
        // The bonus game's IsOK must be true and a one-ticket charge must succeed. Because &&
        // short-circuits, the ticket check runs only when IsOK is true, and the ticket label is
        // refreshed after the game starts.
        if (ViewComponent.bonus.IsOK && PlayerManager.Instance.GetTickets(1)) {
            Debug.Log(0);
            ViewComponent.bonus.StartBonusGame(); //进入抓娃娃游戏
            UpdateTickets();
        }
    }

    public void BonusBack() {
        if (PlayerManager.Instance.GetTickets(1) && ViewComponent.bonus.IsOK) {
        }
    }

    /// <summary>
    /// 更新签到时间。签到成功后，将角色对应的年月日时分秒更新
    /// </summary>
    public void UpdateSignTime() {
        // Each component is stored in its own field, and CheckTime compares them one by one
        // against DateTime.Now. ShowSign rebuilds a DateTime from these fields, so together they
        // must form a valid date.
        var time = DateTime.Now;
        PlayerManager.Instance.player.Year = time.Year;
        PlayerManager.Instance.player.Month = time.Month;
        PlayerManager.Instance.player.Day = time.Day;
        PlayerManager.Instance.player.Hour = time.Hour;
        PlayerManager.Instance.player.Minute = time.Minute;
        PlayerManager.Instance.player.Second = time.Second;
    }

    /// <summary>
    /// 获得签到奖励
    /// </summary>
    /// <param name="day"></param>
    public void GetSignAward(int day) {
        // SignDay goes up first and for any day value, even one outside 0–6 that grants nothing.
        // UpdateSignTime has just stamped the stored time to now, so CheckTime normally returns
        // false here and the panel redraws as not yet claimable.
        PlayerManager.Instance.player.SignDay++;
        UpdateSignTime();
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), DateTime.Now);

        // The day index picks the reward: tickets are granted for days 0 to 3 (two on day 3) and
        // coins for days 1 to 6, rising to 10000 on day 6.
        switch (day) {
            case 0:
                PlayerManager.Instance.AddTickets(1);
                break;
            case 1:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(2000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 2:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(5000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 3:
                PlayerManager.Instance.AddTickets(2);
                PlayerManager.Instance.AddCoins(7000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 4:
                PlayerManager.Instance.AddCoins(2000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 5:
                PlayerManager.Instance.AddCoins(5000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
            case 6:
                PlayerManager.Instance.AddCoins(10000);
                CarsViewPresenter.Instance.UpdateCoin();
                break;
        }

        // Refreshes both labels again whichever case ran, so day 0, which gives only a ticket,
        // also ends with an updated display.
        UpdateTickets();
        UpdateCoin();
    }

    /// <summary>
    /// 显示签到面板
    /// </summary>
    public void ShowSign() {
        GameMgr.Instance.isShowSign = true;
        // Rebuilds the last sign time from the stored fields. The DateTime constructor throws
        // ArgumentOutOfRangeException if they do not form a valid date, such as month 0.
        var time = new DateTime(PlayerManager.Instance.player.Year, PlayerManager.Instance.player.Month,
            PlayerManager.Instance.player.Day, PlayerManager.Instance.player.Hour, PlayerManager.Instance.player.Minute,
            PlayerManager.Instance.player.Second);

        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), time);

        // The remaining-time coroutine runs only while fewer than 5 days have been signed.
        if (PlayerManager.Instance.player.SignDay < 5) //大于5天之后，就不刷新时间了
            StartCoroutine(ViewComponent.UpdateSignTime()); //显示剩余时间
    }

    /// <summary>
    /// Returns true once a full day has passed since the stored sign time, and a later year or
    /// month counts at once. Within the same month, it adds the hours left in the stored day to the
    /// hours of today. Example: stored day 10 at 20:00 and now day 11 at 21:00 gives 24*1-20=4,
    /// plus 21, which is 25; that is over 24, so the result is true. A sum of exactly 24 falls back
    /// to comparing minutes, then seconds, and the same date returns false.
    /// </summary>
    public bool CheckTime() {
        var time = DateTime.Now;

        if (time.Year > PlayerManager.Instance.player.Year) {
            return true;
        }

        if (time.Month > PlayerManager.Instance.player.Month) {
            return true;
        }

        if (time.Day > PlayerManager.Instance.player.Day) {
            var time1 = 24 * (time.Day - PlayerManager.Instance.player.Day) - PlayerManager.Instance.player.Hour;
            var time2 = time.Hour;
            if (time1 + time2 > 24) {
                return true;
            }

            if (time1 + time2 == 24) {
                if (time.Minute > PlayerManager.Instance.player.Minute) {
                    return true;
                }

                if (time.Minute == PlayerManager.Instance.player.Minute) {
                    if (time.Second > PlayerManager.Instance.player.Second) {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
