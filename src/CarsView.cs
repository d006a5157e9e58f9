/*
 * Drives a Unity car-selection screen. It forwards button presses to a presenter as ViewEvent
 * messages and shows one car model under a fixed anchor. It also fills in stats, upgrade costs and
 * level text from a Car, and toggles the upgrade, color, bonus and daily sign-in panels. The
 * sign-in panel runs a countdown: ShowSign shows the claimed slots and calls CalculateTime to set
 * the shared h/m/s fields. The UpdateSignTime coroutine then counts those fields down each second
 * until OnBtnSign stops it by name. Most panels hide the car anchor while they are open and show
 * it again when they close.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class CarsView : ViewMono
{
    /// <summary>
    /// Button keys: HandButton compares these against the pressed GameObject's name, so each value
    /// must match a scene object name exactly; several are also keys into ButtonDict.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnNext = "btnNext";
    public const string btnNextCar = "btnNextCar";
    public const string btnPreCar = "btnPreCar";
    public const string btnBuyCar = "btnBuyCar";
    public const string btnGetFree = "btnGetFree";
    public const string btnColorClose = "btnColorClose";
    public const string btnUpSpeed = "btnUpSpeed";
    public const string btnUpBrake = "btnUpBrake";
    public const string btnUpFuel = "btnUpFuel";
    public const string btnUpAcc = "btnUpAcc";
    public const string btnColor = "btnColor";
    public const string btnUp = "btnUp";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnBonus = "btnBonus";
    public const string btnBonusStart = "btnBonusStart";
    public const string btnBonusClose = "btnBonusClose";
    public const string btnColor1 = "btnColor1";
    public const string btnColor2 = "btnColor2";
    public const string btnColor3 = "btnColor3";
    public const string btnColor4 = "btnColor4";
    public const string btnColor5 = "btnColor5";
    public const string btnColor6 = "btnColor6";
    public const string btnColor7 = "btnColor7";
    public const string btnColor8 = "btnColor8";
    public const string btnColor9 = "btnColor9";
    public const string btnColor10 = "btnColor10";
    public const string btnApplyColor = "btnApplyColor";
    public const string btnRate = "btnRate";

    public const string btnGetFreeTickets = "btnGetFreeTickets";

    /// <summary>
    /// Prefix only: sign buttons are found by appending a slot index, e.g. "btnSign" + 2 gives
    /// "btnSign2".
    /// </summary>
    private string btnSign = "btnSign";

    /// <summary>
    /// Keys into TextDict for the player, car stat, upgrade-cost and level labels that UpdateInfo,
    /// ShowPlayerLevel and the update methods write.
    /// </summary>
    private string txtPlayerCoin = "txtPlayerCoin";
    private string txtPlayerTickets = "txtPlayerTickets";
    private string txtTickets = "txtTickets";
    private string txtCarCoin = "txtCarCoin";
    private string txtSpeed = "txtSpeed";
    private string txtAcc = "txtAcc";
    private string txtBrake = "txtBrake";
    private string txtFuel = "txtFuel";
    private string txtSpeed2 = "txtSpeed2";
    private string txtAcc2 = "txtAcc2";
    private string txtBrake2 = "txtBrake2";
    private string txtFuel2 = "txtFuel2";
    private string txtNextSpeed = "txtNextSpeed";
    private string txtNextAcc = "txtNextAcc";
    private string txtNextBrake = "txtNextBrake";
    private string txtNextFuel = "txtNextFuel";
    private string txtSpeedUpCoins = "txtSpeedUpCoins";
    private string txtBrakeUpCoins = "txtBrakeUpCoins";
    private string txtFuelUpCoins = "txtFuelUpCoins";
    private string txtAccUpCoins = "txtAccUpCoins";
    private string txtLevel = "txtLevel";
    private string txtAccLevel = "txtAccLevel";
    private string txtFuelLevel = "txtFuelLevel";
    private string txtBrakeLevel = "txtBrakeLevel";
    private string txtSpeedLevel = "txtSpeedLevel";

    /// <summary>
    /// Keys into ImgDict for stat fill bars and for panels shown or hidden by the toggle methods.
    /// </summary>
    private string imgSpeed = "imgSpeed";
    private string imgBrake = "imgBrake";
    private string imgFuel = "imgFuel";
    private string imgAcc = "imgAcc";
    private string imgSpeed2 = "imgSpeed2";
    private string imgBrake2 = "imgBrake2";
    private string imgFuel2 = "imgFuel2";
    private string imgAcc2 = "imgAcc2";
    private string imgSign = "imgSign";
    private string imgBonus = "imgBonus";
    private string imgColor = "imgColor";
    private string imgLevel = "imgLevel";
    private string imgUpContainer = "imgUpContainer";
    private string imgBuyColorContainer = "imgBuyColorContainer";

    [HideInInspector]
    public Text txtSelectColor;

    [SerializeField]
    Transform CarPos;

    public Bonus bonus;

    /// <summary>
    /// Shown in place of an upgrade cost when the car reports a next cost of zero.
    /// </summary>
    private string MAX = "MAX";
    [HideInInspector]
    public GameObject CurrCarObj;

    protected override void Awake()
    {
        base.Awake();
        // TextDict is read only after base.Awake has run, and the presenter is attached to the
        // same GameObject as this view.
        txtSelectColor = TextDict["txtSelectColor"];
        gameObject.AddComponent<CarsViewPresenter>();
    }

    [SerializeField]
    private GameObject objLock;
    /// <summary>
    /// Write-only: true shows the lock overlay object, false hides it.
    /// </summary>
    public bool Lock
    {
        set { objLock.SetActive(value); }
    }


    protected override bool HandButton(GameObject btn)
    {
        // A press the base class handles is not processed here; every other press ends by
        // returning true, even unmatched names.
        if (base.HandButton(btn))
            return true;

        switch (btn.name)
        {
            case btnBack:
                // Back closes the innermost open panel first: the bonus panel, then the color
                // panel (resetting the color preview), and only then leaves the screen.
                if (ImgDict[imgBonus].gameObject.activeSelf)
                {
                    ImgDict[imgBonus].gameObject.SetActive(false);
                    CarPos.gameObject.SetActive(true);
                    break;
                }
                if (ImgDict[imgColor].gameObject.activeSelf)
                {
                    OnSendMessage(ViewEvent.ColorRest);
                    OnBtnShowColor();
                    break;
                }
                OnSendMessage(ViewEvent.Back);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next);
                break;

            case btnNextCar:
                OnSendMessage(ViewEvent.NextCar);
                break;

            case btnPreCar:
                OnSendMessage(ViewEvent.PreCar);
                break;

            case btnBuyCar:
                OnSendMessage(ViewEvent.BuyCar);
                break;

            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins);
                break;

            case btnGetFreeTickets:
                OnSendMessage(ViewEvent.FreeTickets);
                break;

            case btnColorClose:
                OnSendMessage(ViewEvent.ColorRest);
                OnBtnShowColor();
                break;

            case btnUpSpeed:
                // The integer tells the presenter which stat to upgrade: 0 speed, 1 brake, 2 fuel,
                // 3 acceleration, matching the four buttons below.
                OnSendMessage(ViewEvent.Upgrade, 0);
                break;
            case btnUpBrake:
                OnSendMessage(ViewEvent.Upgrade, 1);
                break;
            case btnUpFuel:
                OnSendMessage(ViewEvent.Upgrade, 2);
                break;
            case btnUpAcc:
                OnSendMessage(ViewEvent.Upgrade, 3);
                break;
            case btnColor:
                ImgDict[imgUpContainer].gameObject.SetActive(false);
                OnSendMessage(ViewEvent.ShowColor);
                break;
            case btnUp:
                OnBtnShowUp();
                break;


            case btnColor1:
                // Each swatch opens the buy-color bar and sends its own button Image color plus a
                // display label, so the swatch tint in the scene sets the preview color.
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor1].GetComponent<Image>().color, "Red"));
                break;
            case btnColor2:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor2].GetComponent<Image>().color, "Purple"));
                break;
            case btnColor3:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor3].GetComponent<Image>().color, "Pink"));
                break;
            case btnColor4:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor4].GetComponent<Image>().color, "Deep Blue"));
                break;

            case btnColor5:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor5].GetComponent<Image>().color, "White"));
                break;
            case btnColor6:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor6].GetComponent<Image>().color, "Green"));
                break;
            case btnColor7:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor7].GetComponent<Image>().color, "Prown"));
                break;
            case btnColor8:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor8].GetComponent<Image>().color, "Yellow"));
                break;
            case btnColor9:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor9].GetComponent<Image>().color, "Black"));
                break;
            case btnColor10:
                ImgDict[imgBuyColorContainer].gameObject.SetActive(true);
                OnSendMessage(ViewEvent.ChangeColor, new ColorArgs(ButtonDict[btnColor10].GetComponent<Image>().color, "Sky Blue"));
                break;


            case btnApplyColor:
                OnSendMessage(ViewEvent.ApplyColor);
                break;

            case btnRate:
                OnSendMessage(ViewEvent.Rate);
                break;

            case btnShare:
                OnSendMessage(ViewEvent.Share);
                break;

            case btnRank:
                OnSendMessage(ViewEvent.Rank);
                break;

            case btnLevel:
                OnSendMessage(ViewEvent.Level);
                break;

            case btnSet:
                // Settings closes the upgrade panel if it is open before the presenter handles the
                // event.
                if (ImgDict[imgUpContainer].gameObject.activeSelf)
                    ImgDict[imgUpContainer].gameObject.SetActive(false);
                OnSendMessage(ViewEvent.Set);
                break;

            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;

            case "btnGame2":
                OnSendMessage(ViewEvent.Game2);
                break;

            case "btnSign0":
                OnSendMessage(ViewEvent.Sign, 0);
                OnBtnSign();
                break;

            case "btnSign1":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 1);
                break;

            case "btnSign2":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 2);
                break;

            case "btnSign3":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 3);
                break;

            case "btnSign4":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 4);
                break;

            case "btnSignClose":
                OnBtnSign();
                break;

            case btnBonus:
                ShowBonus(true);
                break;

            case "btnBonusBack":
                ShowBonus(false);
                break;

            case btnBonusStart:
                OnSendMessage(ViewEvent.Bonus);
                break;

            case btnBonusClose:
                if (ImgDict[imgBonus].gameObject.activeSelf)
                {
                    ImgDict[imgBonus].gameObject.SetActive(false);
                    CarPos.gameObject.SetActive(true);
                }
                break;
            default: break;
        }
        return true;
    }

    public void ShowPlayerLevel(int level, float currentExp, float currentNeedExp)
    {
        TextDict[txtLevel].text = level.ToString();
        // Image clamps fillAmount to 0..1; e.g. 30 exp of 120 needed gives a quarter-filled bar.
        ImgDict[imgLevel].fillAmount = currentExp / currentNeedExp;
    }

    public void UpdatePlayerCoin(int coin)
    {
        TextDict[txtPlayerCoin].text = coin.ToString();
    }

    public void UpdatePlayerTickets(int tickets)
    {
        // The same ticket count goes to two labels, one on the car screen and one elsewhere in the
        // panel.
        TextDict[txtTickets].text = tickets.ToString();
        TextDict[txtPlayerTickets].text = tickets.ToString();
    }

    public void ShowCar(int id)
    {
        // The previous car is destroyed first so only one model ever sits under CarPos.
        DestroyCar();

        // id indexes the shared prefab list directly, so it must be a valid index into
        // GameContext.gameContext.prefabs.
        GameObject go = Instantiate(GameContext.gameContext.prefabs[id].gameObject);

        CurrCarObj = go;
        // The display copy has its AudioListener turned off so it is not a second listener in the
        // scene, and its Rigidbody is made kinematic so physics does not move it off the anchor.
        CurrCarObj.GetComponent<AudioListener>().enabled = false;
        CurrCarObj.GetComponent<Rigidbody>().isKinematic = true;
        // Parenting with worldPositionStays false, then resetting scale and position, places the
        // car exactly at the anchor's origin.
        CurrCarObj.transform.SetParent(CarPos, false);
        CurrCarObj.transform.localScale = Vector3.one;
        CurrCarObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Makes the car anchor visible; calls when it is already active change nothing.
    /// </summary>
    public void ActiveDown()
    {
        if (!CarPos.gameObject.activeSelf)
            CarPos.gameObject.SetActive(true);
    }

    public void DisActiveDown()
    {
        if (CarPos.gameObject.activeSelf)
            CarPos.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills both stat blocks (plain and "2" labels and bars) with the current values, and shows
    /// the next-level values and upgrade costs next to them.
    /// </summary>
    public void UpdateInfo(Car car)
    {
        TextDict[txtCarCoin].text = car.price.ToString();

        TextDict[txtSpeed].text = car.MaxSpeed.ToString();
        TextDict[txtFuel].text = car.Fuel.ToString();
        TextDict[txtBrake].text = car.Brake.ToString();
        TextDict[txtAcc].text = car.Acc.ToString();

        TextDict[txtSpeed2].text = car.MaxSpeed.ToString();
        TextDict[txtFuel2].text = car.Fuel.ToString();
        TextDict[txtBrake2].text = car.Brake.ToString();
        TextDict[txtAcc2].text = car.Acc.ToString();

        TextDict[txtNextSpeed].text = car.NextMaxSpeed.ToString();
        TextDict[txtNextFuel].text = car.NextFuel.ToString();
        TextDict[txtNextBrake].text = car.NextBrake.ToString();
        TextDict[txtNextAcc].text = car.NextAcc.ToString();

        // Levels are stored from zero and shown from one, e.g. SpeedLevel 0 appears as "LV1".
        TextDict[txtSpeedLevel].text = "LV" + (car.SpeedLevel + 1);
        TextDict[txtBrakeLevel].text = "LV" + (car.BrakeLevel + 1);
        TextDict[txtFuelLevel].text = "LV" + (car.FuelLevel + 1);
        TextDict[txtAccLevel].text = "LV" + (car.AccLevel + 1);

        // A next cost of 0 marks a stat that cannot be upgraded further and shows "MAX" instead of
        // a number.
        TextDict[txtSpeedUpCoins].text = car.NextSpeedCoins == 0 ? MAX : car.NextSpeedCoins.ToString();
        TextDict[txtBrakeUpCoins].text = car.NextBrakeCoins == 0 ? MAX : car.NextBrakeCoins.ToString();
        TextDict[txtFuelUpCoins].text = car.NextFuelCoins == 0 ? MAX : car.NextFuelCoins.ToString();
        TextDict[txtAccUpCoins].text = car.NextAccCoins == 0 ? MAX : car.NextAccCoins.ToString();

        // Bars are scaled against fixed ceilings: 250 speed, 50 brake, 20 fuel, 20 acceleration;
        // e.g. MaxSpeed 200 fills 0.8 of the bar. Image clamps values outside 0..1.
        ImgDict[imgSpeed].fillAmount = car.MaxSpeed / 250f;
        ImgDict[imgBrake].fillAmount = car.Brake / 50f;
        ImgDict[imgFuel].fillAmount = car.Fuel / 20f;
        ImgDict[imgAcc].fillAmount = car.Acc / 20f;

        ImgDict[imgSpeed2].fillAmount = car.MaxSpeed / 250f;
        ImgDict[imgBrake2].fillAmount = car.Brake / 50f;
        ImgDict[imgFuel2].fillAmount = car.Fuel / 20f;
        ImgDict[imgAcc2].fillAmount = car.Acc / 20f;

        // Switching cars also closes the upgrade and color panels and restores the bottom bar, so
        // no panel stays open for the previous car.
        ImgDict[imgUpContainer].gameObject.SetActive(false);
        ImgDict[imgColor].gameObject.SetActive(false);
        ImgDict["imgbottomUnLocked"].gameObject.SetActive(true);

        Lock = car.Locked;
    }

    /// <summary>
    /// Clearing the reference after Destroy lets later calls skip the destroy.
    /// </summary>
    public void DestroyCar()
    {
        if (null != CurrCarObj)
        {
            Destroy(CurrCarObj);
            CurrCarObj = null;
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        ActiveDown();
    }

    public override void HidePanel()
    {
        // The car is destroyed and its anchor hidden before the base class hides the panel.
        DestroyCar();
        DisActiveDown();
        base.HidePanel();
    }

    /// <summary>
    /// Toggles the upgrade panel; opening it closes the color panel and the buy-color bar so only
    /// one of these panels is shown at a time.
    /// </summary>
    void OnBtnShowUp()
    {
        if (!ImgDict[imgUpContainer].gameObject.active)
        {
            ImgDict[imgColor].gameObject.SetActive(false);
            ImgDict[imgBuyColorContainer].gameObject.SetActive(false);
            ImgDict[imgUpContainer].gameObject.SetActive(true);
        }
        else
        {
            ImgDict[imgUpContainer].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Toggles the color panel; the bottom bar is always set to the opposite state, and closing the
    /// panel also hides the buy-color bar.
    /// </summary>
    public void OnBtnShowColor()
    {
        if (ImgDict[imgColor].gameObject.activeSelf)
        {
            ImgDict[imgBuyColorContainer].gameObject.SetActive(false);
            ImgDict[imgColor].gameObject.SetActive(false);
            ImgDict["imgbottomUnLocked"].gameObject.SetActive(true);
        }
        else
        {
            ImgDict[imgColor].gameObject.SetActive(true);
            ImgDict["imgbottomUnLocked"].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the sign-in panel, brings back the car and stops the countdown coroutine by its name.
    /// </summary>
    public void OnBtnSign()
    {
        CarPos.gameObject.SetActive(true);
        ImgDict[imgSign].gameObject.SetActive(false);
        StopCoroutine("UpdateSignTime");
    }

    /// <summary>
    /// num is the count of slots already claimed; the panel scales in from zero over 0.3 seconds
    /// while the car is hidden.
    /// </summary>
    public void ShowSign(int num, bool b, DateTime last)
    {
        CarPos.gameObject.SetActive(false);
        UIAnimation.Instance.TransfromScale(ImgDict[imgSign].rectTransform, Vector3.zero, Vector3.one, 0.3f, 0.0f);

        ImgDict[imgSign].gameObject.SetActive(true);

        // Slots below num show their claimed image; the others show a countdown label. All four
        // buttons start hidden.
        for (int i = 0; i < 4; i++)
        {
            ButtonDict[btnSign + i].gameObject.SetActive(false);
            TextDict["txtSign" + i].gameObject.SetActive(false);
            if (i < num)
            {
                ImgDict["imgGetSign" + i].gameObject.SetActive(true);
            }
            else
            {
                TextDict["txtSign" + i].gameObject.SetActive(true);
            }
        }

        // With nothing claimed yet, the first slot's button is available at once.
        if (num == 0)
        {
            ButtonDict[btnSign + 0].gameObject.SetActive(true);
        }

        CalculateTime(last, num);
    }

    /// <summary>
    /// Countdown state shared by CalculateTime, which sets it, and UpdateSignTime, which decrements
    /// it each second.
    /// </summary>
    private int h;
    private int m;
    private int s;
    private DateTime now;

    private int dayNum;
    public void CalculateTime(DateTime last, int num)
    {
        // With all four slots claimed (num above 3) there is nothing to count down, so the fields
        // keep their previous values.
        if (num > 3)
            return;
        dayNum = num;

        now = DateTime.Now;
        // Once a full day has passed since the last claim, slot num's button is enabled and no
        // countdown is computed.
        if ((now - last).Days >= 1)
        {
            ButtonDict[btnSign + num].gameObject.SetActive(true);
        }
        else
        {
            // The time left until last's clock time on the next day is built field by field.
            // Example: now 10:00:00 and last 08:30:00 give h = 24 - 10 + 8 = 22, m = 30, s = 0, so
            // 22:30:00 remains.
            if (now.Hour > last.Hour)
            {
                h = 24 - now.Hour + last.Hour;
            }
            else if (now.Hour < last.Hour)
            {
                h = last.Hour - now.Hour;
            }
            else
            {
                // For the same hour, a gap of under an hour means almost a full day remains, so
                // counting starts from 24 hours.
                h = (now - last).Hours == 0 ? 24 : 0;
            }
            // A later current minute borrows an hour; e.g. now 10:45, last 10:30 gives h 24 then
            // 23 and m = 60 - 45 + 30 = 45, so 23:45 remains.
            if (now.Minute > last.Minute)
            {
                m = 60 - now.Minute + last.Minute;
                h--;
            }
            else
                m = last.Minute - now.Minute;
            // A later current second borrows a minute, and a minute below zero wraps to 59 and
            // borrows an hour.
            if (now.Second > last.Second)
            {
                s = 60 - now.Second + last.Second;
                m--;
                if (m < 0)
                {
                    m = 59;
                    h--;
                }
            }
            else
                s = last.Second - now.Second;
        }
    }

    /// <summary>
    /// Runs forever at one tick per second; only a StopCoroutine by this name, as in OnBtnSign,
    /// ends it.
    /// </summary>
    public IEnumerator UpdateSignTime()
    {
        while (true)
        {
            // Each later slot is one more day away; e.g. dayNum 1 and h 5 give slot 1 "05", slot 2
            // "29" and slot 3 "53" hours.
            for (int i = dayNum; i < 4; i++)
            {
                TextDict["txtSign" + (i)].text = ((24 * (i - dayNum) + h).ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00"));
            }
            // Decrements the seconds, borrowing from minutes and then hours the same way
            // CalculateTime does.
            s--;
            if (s < 0)
            {
                s = 59;
                m--;
                if (m < 0)
                {
                    m = 59;
                    h--;
                    // When the hours run out, the current slot's button is shown and the countdown
                    // labels up to that slot are hidden.
                    if (h < 0 && dayNum < 4)
                    {
                        ButtonDict[btnSign + dayNum].gameObject.SetActive(true);
                        for (int i = 0; i <= dayNum; i++)
                        {
                            TextDict["txtSign" + i].gameObject.SetActive(false);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Opening the bonus panel also closes the upgrade panel and hides the car; closing it shows
    /// the car again.
    /// </summary>
    private void ShowBonus(bool isShow)
    {
        if (isShow)
        {
            ImgDict[imgUpContainer].gameObject.SetActive(false);
            CarPos.gameObject.SetActive(false);
            ImgDict[imgBonus].gameObject.SetActive(true);
        }
        else
        {
            CarPos.gameObject.SetActive(true);
            ImgDict[imgBonus].gameObject.SetActive(false);
        }
    }
}
