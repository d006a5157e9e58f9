/*
 * Drives a standalone settings window that sends the same sound, mirrors and dropdown events as
 * the pause screen through OnSendMessage, while close and ShowSetWindow toggle the window itself.
 * The constants serve both as switch labels and as keys into ButtonDict and ImgDict, so they must
 * match the GameObject names.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono
{
    public const string btnSound = "btnSound";
    public const string btnMirrors = "btnMirrors";
    public const string btnClose = "btnClose";
    public const string txtSound = "txtSound";
    public const string txtMirrors = "txtMirrors";
    public const string imgSet = "imgSet";

    public Sprite On;
    public Sprite Off;
    public Dropdown dropCamera;
    public Dropdown dropControl;

    protected override void Awake()
    {
        base.Awake();
        Dropdown.DropdownEvent dropdownCamera = new Dropdown.DropdownEvent();
        // A new event replaces the dropdown's existing one, dropping any listeners set in the
        // Inspector.
        dropCamera.onValueChanged = dropdownCamera;
        dropdownCamera.AddListener(DropCameraChange);
        Dropdown.DropdownEvent dropdownControl = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = dropdownControl;
        dropdownControl.AddListener(DropControlChange);
        this.gameObject.AddComponent<SetViewPresenter>();
    }
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnSound:
                OnSendMessage(ViewEvent.Sound);
                break;

            case btnMirrors:
                OnSendMessage(ViewEvent.Mirrors);
                break;
            case btnClose:
                // Closing hides the whole ViewObject without touching imgSet, which ShowSetWindow
                // activates again on open.
                ViewObject.SetActive(false);
                break;

        }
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

    public void UpdateSound(bool b)
    {
        // True shows Off and false shows On, the opposite of UpdateMirrors.
        ButtonDict[btnSound].image.sprite = b ? Off : On;
    }
    public void UpdateMirrors(bool b)
    {
        ButtonDict[btnMirrors].image.sprite = b ? On : Off;
    }

    public void ShowSetWindow()
    {
        ViewObject.SetActive(true);
        ImgDict[imgSet].gameObject.SetActive(true);
    }
}
