/*
 * Turns presses and releases of on-screen driving buttons into view events that carry a pressed
 * flag, so held controls such as steering, throttle and brake can be tracked as down or up. Awake
 * attaches a GameViewPresenter. InitPanel gives every button in ButtonDict an
 * EventTriggerListener, and its down and up callbacks both go through BTN, which maps the button's
 * GameObject name to a ViewEvent. The W, G and A throttle variants all send Throttle, and the
 * brake variants all send Brake. Pause goes through HandButton instead, with a null payload.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono {
    /// <summary>
    /// Each constant must equal a button GameObject's name, because BTN switches on go.name; a
    /// renamed button falls to the default case and sends nothing.
    /// </summary>
    public const string btnSteerLeft = "btnSteerLeft";

    public const string btnSteerRight = "btnSteerRight";

    public const string btnFull = "btnFull";

    public const string btnBrakeW = "btnBrakeW";

    public const string btnThrottleW = "btnThrottleW";

    public const string btnBrakeG = "btnBrakeG";

    public const string btnThrottleG = "btnThrottleG";

    public const string btnThrottleA = "btnThrottleA";

    public const string btnBrakeA = "btnBrakeA";

    public const string btnHorn = "btnHorn";

    public const string btnCamera = "btnCamera";

    /// <summary>
    /// InitPanel fills this from ImgDict under the key "imgFull", so it is unset until InitPanel
    /// has run.
    /// </summary>
    [HideInInspector]
    public Image imgFull;

    protected override void Awake() {
        base.Awake();
        this.gameObject.AddComponent<GameViewPresenter>();
    }

    protected override void InitPanel() {
        base.InitPanel();
        // The loop covers every button in ButtonDict, including btnPause, whose presses and
        // releases then reach BTN's default case and send nothing from there.
        foreach (Button button in ButtonDict.Values) {
            EventTriggerListener etl = button.gameObject.AddComponent<EventTriggerListener>();
            etl.onDown = OnDown;
            etl.onUp = OnUp;
        }
        imgFull = ImgDict["imgFull"];
    }


    /// <summary>
    /// The flag b becomes the message payload; for example, pressing btnThrottleG sends Throttle
    /// with true, and releasing it sends Throttle with false.
    /// </summary>
    private void BTN(GameObject go, bool b) {
        switch (go.name) {
            case btnSteerLeft:
                OnSendMessage(ViewEvent.Left, b);
                break;
            case btnSteerRight:
                OnSendMessage(ViewEvent.Right, b);
                break;
            case btnFull:
                OnSendMessage(ViewEvent.Full, b);
                break;
            case btnBrakeW:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleW:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeG:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleG:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnThrottleA:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeA:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnHorn:
                OnSendMessage(ViewEvent.Horn, b);
                break;
            case btnCamera:
                OnSendMessage(ViewEvent.CameraChange, b);
                break;
            default:
                break;
        }
    }

    private void OnUp(GameObject go) {
        this.BTN(go, false);
    }

    private void OnDown(GameObject go) {
        this.BTN(go, true);
    }

    /// <summary>
    /// When the base does not handle the button, only btnPause is matched here, and the method
    /// still returns true for any other name.
    /// </summary>
    protected override bool HandButton(GameObject btn) {
        if (base.HandButton(btn)) {
            return true;
        }
        switch (btn.name) {

            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
        }
        return true;
    }


}
