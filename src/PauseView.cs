/*
 * Drives the pause screen by routing each button click, by GameObject name, either to a view event
 * sent through OnSendMessage or to a local panel switch that shows imgContainer or a sub-panel and
 * hides the other. Dropdown changes are forwarded as events carrying the selected index.
 * UpdateMirrors and UpdateSound let outside code refresh the toggle sprites.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono
{

    public GameObject load;

    public Sprite On;
    public Sprite Off;
    public Dropdown dropCamera;
    public Dropdown dropControl;

    /// <summary>
    /// Key of the main pause panel in ImgDict; each panel method below shows or hides it opposite
    /// one sub-panel.
    /// </summary>
    private string imgContainer = "imgContainer";
    protected override void Awake()
    {
        base.Awake();
        //两个dropdown的监听事件
        Dropdown.DropdownEvent dropdownCamera = new Dropdown.DropdownEvent();
        // Assigning a fresh DropdownEvent replaces the dropdown's existing event, so listeners set
        // in the Inspector no longer fire and only DropCameraChange is called.
        dropCamera.onValueChanged = dropdownCamera;
        dropdownCamera.AddListener(DropCameraChange);
        Dropdown.DropdownEvent dropdownControl = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = dropdownControl;
        dropdownControl.AddListener(DropControlChange);
        this.gameObject.AddComponent<PauseViewPresenter>();
    }
    protected override bool HandButton(GameObject btn)
    {
        // If the base class already handled the button, none of the cases below runs.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnResume":
                OnSendMessage(ViewEvent.Resume);
                break;
            case "btnMenu":
                // Menu and restart send the same event and differ only in the argument, 0 or 1.
                OnSendMessage(ViewEvent.LoadScene, 0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, 1);
                break;
            case "btnShowSet"://PausePanel展示设置选项界面
                ShowSet();
                break;
            case "btnNoQuit":
                BtnNoQuit();
                break;
            case "btnNoRestart":
                BtnNoRestart();
                break;
            case "btnMirrors":
                OnSendMessage(ViewEvent.Mirrors);
                break;
            case "btnSound":
                OnSendMessage(ViewEvent.Sound);
                break;
            case "btnClose":
                BtnCloseSet();
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Level);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank);
                break;
        }
        // Returns true even when the name matches no case, so unknown buttons count as handled.
        return true;
    }

    public void DropControlChange(int i)
    {
        OnSendMessage(ViewEvent.ControlChange, i);
    }
    public void DropCameraChange(int i)
    {
        OnSendMessage(ViewEvent.CameraChange, i);
    }
    public void UpdateMirrors(bool b)
    {
        ButtonDict["btnMirrors"].image.sprite = b ? On : Off;
    }
    public void UpdateSound(bool b)
    {
        // This mapping is the reverse of UpdateMirrors: true shows the Off sprite and false shows
        // On.
        ButtonDict["btnSound"].image.sprite = b ? Off : On;
    }

    public void ShowSet()
    {
        ImgDict[imgContainer].gameObject.SetActive(false);
        ImgDict["imgSet"].gameObject.SetActive(true);
    }
    public void BtnNoQuit()
    {
        ImgDict[imgContainer].gameObject.SetActive(true);
        ImgDict["imgQuit"].gameObject.SetActive(false);
    }
    public void BtnNoRestart()
    {
        ImgDict[imgContainer].gameObject.SetActive(true);
        ImgDict["imgRestart"].gameObject.SetActive(false);
    }
    public void BtnCloseSet()
    {
        ImgDict[imgContainer].gameObject.SetActive(true);
        ImgDict["imgSet"].gameObject.SetActive(false);
    }

}
