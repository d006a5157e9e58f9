/*
 * Backs the settings window. ShowSeting opens it and loads SetManager's values into the toggles
 * and dropdowns, and Execute writes changes back to SetManager.
 */
using UnityEngine;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                // Only the sound toggle acts here, through PlayBGM after the flip. Mirror, camera
                // and control values are only stored, and the control type is applied when the
                // pause panel opens.
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraType = (int) o;
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                break;
            default:
                break;
        }
    }

    public override void HidePanel()
    {
        base.HidePanel();
    }


    public void ShowSeting()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
        ViewComponent.dropCamera.value = SetManager.Instance.CameraType;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
    }
}
