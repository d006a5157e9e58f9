/*
 * Turns in-game button events into driving input and vehicle effects. Steering, brake and throttle
 * flags go to InputSystem.inputSystem, while the pause, Full, horn and camera events act on
 * GameMgr.Instance and its lineCarControl. Boolean payloads carry each button's pressed state.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter,GameView>
{
    /// <summary>
    /// Each case casts o to bool, so every one of these events must send a bool payload or the cast
    /// throws.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Left:
                {
                    UseLeftController((bool)o);
                }
                break;
            case ViewEvent.Right:
                {
                    UseRightController((bool)o);
                }
                break;
            case ViewEvent.Brake:
                {
                    SetBrakeState((bool)o);
                }
                break;
            case ViewEvent.Throttle:
                {
                    SetThrottle((bool)o);
                }
                break;
            case ViewEvent.Pause:
                {
                    // Hides the driving controls and disables the countdown and the line-car audio
                    // source. It then passes PauseViewPresenter.ShowPanel to GameManager.GamePause
                    // as the callback that opens the pause screen.
                    HidePanel();
                    GamePlay.Instance.countDown.enabled = false;
                    GameMgr.Instance.lineCarControl.lineCarAudio.source.enabled = false;
                    GameManager.GamePause(PauseViewPresenter.Instance.ShowPanel);
                  
                }
                break;
            case ViewEvent.Full:
                {
                    UseFull((bool)o);
                }
                break;
            case ViewEvent.Horn:
                {
                    // Only the press (true) acts: it flips the car light and plays the horn, and
                    // the release is ignored.
                    if ((bool)o)
                    {
                        GameMgr.Instance.lineCarControl.carLight.SetActive(!GameMgr.Instance.lineCarControl.carLight.activeSelf);
                        SoundManager.Instance.PlayAudio(MusicName.Car_Horn2);
                    }
                }
                break;
            case ViewEvent.CameraChange:
                {
                    if ((bool)o)
                    {
                        GameMgr.Instance.SetCameraParent();
                        SoundManager.Instance.PlayAudio(MusicName.click);
                    }
                }
                break;
        }

       
    }

    void UseFull(bool flag)
    {
        GameMgr.Instance.useFull = flag;
        GameMgr.Instance.CarFull(flag);
    }

    void UseRightController(bool flag)
    {
        InputSystem.inputSystem.right = flag;
    }
    void UseLeftController(bool flag)
    {
        InputSystem.inputSystem.left = flag;
    }
    public void SetBrakeState(bool flag)
    {
       
        InputSystem.inputSystem.Brake(flag);
       
    }
    public void SetThrottle(bool flag)
    {
    
        InputSystem.inputSystem.Accel(flag);
        // Non-moto vehicles keep the flame where it is and move it to z 0.4 while the throttle is
        // held, then back to 0.7 on release. The moto shows the flame only while the throttle is
        // held and sets both mc limits to 20 on every press and release.
        if (!GameMgr.Instance.lineCarControl.isMoto)
        {
            GameMgr.Instance.lineCarControl.flame.transform.localPosition = flag ? new Vector3(0, 0, 0.4f) : new Vector3(0, 0, 0.7f);
        }
        else
        {
            GameMgr.Instance.lineCarControl.flame.gameObject.SetActive(flag);
            GameMgr.Instance.lineCarControl.mc.constantMax = 20;
            GameMgr.Instance.lineCarControl.mc.constantMin = 20;
        }
       
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // Resets the time scale to 1 each time the driving panel appears.
        Time.timeScale = 1;
       

    }

    public void UpdateFull(float f)
    {
        // Each unit of f fills 0.05 of the image, so f = 10 shows half the bar and f = 20 fills
        // it. Unity clamps fillAmount to the range 0–1.
        ViewComponent.imgFull.fillAmount = f * 0.05f;//一个格子衡量为0.05;
    }
}
