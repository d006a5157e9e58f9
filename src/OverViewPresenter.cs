/*
 * Handles the end-of-race screen. Show or ShowPanel brings it up, UpdateOverInfo passes results to
 * the view, and Execute turns its buttons into restarts, a move to the next map, or GameManager
 * calls. Restart and Next do their scene work only inside the callback given to
 * Ads.ads.showAdMobInterstitialOnly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                Ads.ads.showAdMobInterstitialOnly(LoadNextMap);
                break;
            case ViewEvent.Restart:
                // The count-down and car audio are enabled before the callback, the same steps
                // PauseViewPresenter takes on resume. The loading view and ReStartGame wait for
                // the callback.
                GamePlay.Instance.countDown.enabled = true;
                GameMgr.Instance.lineCarControl.lineCarAudio.source.enabled = true;
                Ads.ads.showAdMobInterstitialOnly(delegate
                {
                    ViewComponent.load.gameObject.SetActive(true);
                    GameMgr.Instance.ReStartGame();
                });
                break;
            case ViewEvent.FreeCoins:
                GameMgr.Instance.isGetCoins = true;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MapLevel, 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.MapLevel);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.moto.speed.city.racing.obdelin");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.city.real.drift.racing.driving.obdelin");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }


    public void UpdateOverInfo(OverArgs oa)
    {
        ViewComponent.UpdateOverInfo(oa);
    }

    public void Show(bool isWin, bool isTimeOver = false)
    {
        // The rate prompt appears on the first two times this screen opens. Show and ShowPanel
        // share the RateNum counter, so either path uses up one of the two.
        if (SetManager.Instance.RateNum < 2)
        {
            ViewComponent.imgRate.gameObject.SetActive(true);
            SetManager.Instance.RateNum++;
        }

        ViewComponent.Show(isWin, isTimeOver);
        // This is the same GamePause(false) call PauseViewPresenter makes when its panel opens.
        GameMgr.Instance.GamePause(false);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        if (SetManager.Instance.RateNum < 2)
        {
            ViewComponent.imgRate.gameObject.SetActive(true);
            SetManager.Instance.RateNum++;
        }
    }

    private void LoadNextMap()
    {
        ViewComponent.load.gameObject.SetActive(true);
        // currentMap.Id is used as an index into mapList, so each map's Id must match its
        // position. With five maps, Id 3 loads the scene of mapList[4], while Id 4 is the last and
        // sends the game to build scene 0.
        if (MapManager.Instance.currentMap.Id < MapManager.Instance.mapList.Count - 1)
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1];
            SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.sceneId);
        }
        else
        {
            SceneManager.LoadScene(0);
        }
    }
}
