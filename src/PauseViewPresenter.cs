/*
 * Runs the in-race pause screen. Opening it switches the game to PAUSE, calls GamePause(false) and
 * syncs the view with SetManager's sound, mirror, camera and control settings. ResumeGame hands
 * back to the game view and calls GamePause(true). Camera and control changes are stored in
 * SetManager and applied at once through SetDefCamera and SetDefController, which forward to
 * GameMgr and InputSystem.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // An argument of 0 leaves for the menu through GameManager.ExitMenu, with LoadMenu
                // as the callback. Any other value restarts the race inside the ad callback.
                if ((int) o == 0)
                {
                    GameManager.ExitMenu(LoadMenu);
                }
                else
                {
                    Ads.ads.showAdMobInterstitialOnly(ReloadScene);
                }

                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                break;
            case ViewEvent.Mirrors:
                // The mirror flag is shown and also passed on through SetUseMirrors, unlike
                // SetViewPresenter, which only stores and shows it.
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                int cameraType = (int) o;
                SetManager.Instance.CameraType = cameraType;
                SetDefCamera(cameraType);
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                SetDefController();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.moto.speed.city.racing.obdelin");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.city.real.drift.racing.driving.obdelin");
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MapLevel, 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.MapLevel);
                break;
        }

        SoundManager.Instance.PlayAudio(MusicName.click);
    }

    private void LoadScene(bool b)
    {
        if (b)
        {
            SceneManager.LoadScene(GameMgr.Instance.garageName);
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    private void LoadMenu()
    {
        SceneManager.LoadScene(0);
    }

    private void ReloadScene()
    {
        ViewComponent.load.gameObject.SetActive(true);
        GameMgr.Instance.ReStartGame();
    }

    private void ResumeGame()
    {
        HidePanel();
        GameViewPresenter.Instance.ShowPanel();
        // The count-down and car audio are enabled before GamePause(true). ShowPanel makes the
        // opposite call, GamePause(false).
        GamePlay.Instance.countDown.enabled = true;
        GameMgr.Instance.lineCarControl.lineCarAudio.source.enabled = true;
        GameMgr.Instance.GamePause(true);
    }


    public void SetDefCamera(int ty)
    {
        // The index is stored after the switch for any value, and ShowPanel reads it back into the
        // camera dropdown.
        switch (ty)
        {
            case 0:
                GameMgr.Instance.SetCameraParent(0);
                break;
            case 1:
                GameMgr.Instance.SetCameraParent(1);
                break;
            case 2:
                GameMgr.Instance.SetCameraParent(2);
                break;
            case 3:
                GameMgr.Instance.SetCameraParent(3);
                break;
        }

        GameMgr.Instance.currentCameraParentIndex = ty;
    }


    public void SetDefController()
    {
        int controlType = SetManager.Instance.ControlType;
        // Control types map to 0 for tilt, 1 for buttons and 2 for wheel, and the same number goes
        // to InputSystem.SwitchController. Only the wheel sets wheelControl to true. Other values
        // change nothing.
        switch (controlType)
        {
            case 0:
                SetTiltController();
                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
        }
    }

    private void SetMirrorsAndSound()
    {
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
    }

    private void SetController(int ty)
    {
        InputSystem.inputSystem.SwitchController(ty);
    }

    private void SetTiltController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }

    private void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);
    }

    private void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(1);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        GameMgr.Instance.GamePause(false);
        // The controller is reapplied from SetManager each time the panel opens. So a control type
        // chosen on the settings screen, which only stores it, takes effect here.
        SetDefController();
        SetMirrorsAndSound();
        ViewComponent.dropCamera.value = GameMgr.Instance.currentCameraParentIndex;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
    }
}
