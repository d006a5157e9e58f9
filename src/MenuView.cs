/*
 * Main-menu view that turns button presses into ViewEvent messages, all with a null payload, and
 * resets time scaling when its panel is set up. The menu presenter is attached in Start, which
 * runs after this object's Awake. Pressing btnPlay sends Next and then hides the menu's
 * ViewObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuView : ViewMono {
    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnGetFree = "btnGetFree";
    public const string txtTickets = "txtTickets";

    protected override void Awake() {
        base.Awake();
    }
    /// <summary>
    /// The presenter is added in Start, later than GameView, which adds its presenter in Awake.
    /// </summary>
    void Start() {
        this.gameObject.AddComponent<MenuViewPresenter>();
    }
    protected override void InitPanel() {
        base.InitPanel();
        // Sets time back to normal speed, so a zero or changed time scale left over from play does
        // not carry into the menu.
        Time.timeScale = 1f;

    }

    protected override bool HandButton(GameObject btn) {
        if (base.HandButton(btn)) {
            return true;
        }
        switch (btn.name) {
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            case btnPlay:
                // Next is sent before ViewObject is hidden, so anything handling Next runs while
                // the menu is still active.
                OnSendMessage(ViewEvent.Next, null);
                this.ViewObject.SetActive(false);
                break;
            case btnExit:
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share, null);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
                break;
            case btnSet:
                OnSendMessage(ViewEvent.Set, null);
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            // These two buttons are matched by literal names that have no constant.
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            default:
                break;
        }

        // The method returns true for every name, whether or not it matched.
        return true;
    }

}
