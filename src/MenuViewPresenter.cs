/*
 * Runs the main menu. When its view wakes up, it marks the game as being at HOME and shows itself.
 * Its view events go to GameManager calls or to the share, cars and settings presenters, and a
 * click sound follows each event.
 */
using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
    protected override void InitPanel()
    {
        base.InitPanel();
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }

    public override void ShowPanel()
    {
        // When menuBack is false, the menu view is skipped and the car screen opens in its place.
        // GameStart is called in both cases.
        if (!GameMgr.Instance.menuBack)
        {
            CarsViewPresenter.Instance.ShowPanel();
        }
        else
        {
            base.ShowPanel();
        }

        GameManager.GameStart();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Exit:
                GameManager.ExitGame(ShareViewPresenter.Instance.ShowPanel);
                break;
            case ViewEvent.MoreGame:
                ShareViewPresenter.Instance.ShowPanelAndMore();
                break;
            case ViewEvent.Next:
                CarsViewPresenter.Instance.ShowPanel();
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
            case ViewEvent.FreeCoins:
                GameMgr.Instance.isGetCoins = true;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.moto.speed.city.racing.obdelin");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.city.real.drift.racing.driving.obdelin");
                break;
        }

        SoundManager.Instance.PlayAudio(MusicName.click);
    }
}
