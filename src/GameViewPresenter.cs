using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter,GameView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Left:
                {
                    bool flag = (bool)o;
                    UseLeftController(flag);
                }
                break;
            case ViewEvent.Right:
                {
                    bool flag = (bool)o;
                    UseRightController(flag);
                }
                break;
            case ViewEvent.Brake:
                {
                    bool flag = (bool)o;
                    SetBrakeState(flag);
                }
                break;
            case ViewEvent.Throttle:
                {
                    bool flag = (bool)o;
                    SetThrottle(flag);
                }
                break;
            case ViewEvent.Pause:
                {
                    HidePanel();
                    GamePlay.Instance.countDown.enabled = false;
                    GameMgr.Instance.lineCarControl.lineCarAudio.source.enabled = false;
                    GameManager.GamePause(PauseViewPresenter.Instance.ShowPanel);
                  
                }
                break;
            case ViewEvent.Full:
                {
                    bool flag = (bool)o;
                    UseFull(flag);
                }
                break;
            case ViewEvent.Horn:
                {
                    bool flag = (bool)o;
                    if (flag)
                    {
                        GameMgr.Instance.lineCarControl.carLight.SetActive(!GameMgr.Instance.lineCarControl.carLight.activeSelf);
                        SoundManager.Instance.PlayAudio(MusicName.Car_Horn2);
                    }
                }
                break;
            case ViewEvent.CameraChange:
                {
                    bool flag = (bool)o;
                    if (flag)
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
        Time.timeScale = 1;
       

    }

    public void UpdateFull(float f)
    {
        ViewComponent.imgFull.fillAmount = f * 0.05f;//一个格子衡量为0.05;
    }
}
