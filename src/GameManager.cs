/*
 * Static glue to platform services. It opens the store page, reports scores and achievement
 * progress through Unity's Social API, and routes menu and race transitions through interstitial
 * ads from Ads.ads. The rewarded-video callback credits coins or tickets and then refreshes
 * whichever currency views exist.
 */
using System;
using UnityEngine;

/// <summary>
/// 平台相关：商店、分享、排行榜、成就、广告
/// </summary>
public static class GameManager
{
    public const string packageName = "com.street.racing.car.traffic.speed.obdelin";
    public const string storeUrl = "market://details?id=";

    public static void OpenDownload(string package)
    {
        // The package id is appended directly to the market URI prefix.
        Application.OpenURL(storeUrl + package);
    }

    public static void RateGame()
    {
        OpenDownload(packageName);
    }

    public static void ShareOther()
    {
        // Sharing here only writes the store link to the log.
        Debug.Log("Share: " + storeUrl + packageName);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        // The board number is used as the leaderboard id string, and the leaderboard UI opens
        // whether or not the report succeeded.
        Social.ReportScore(score, board.ToString(), success => Social.ShowLeaderboardUI());
    }

    public static void ShowAchievementsRequested(int level)
    {
        // The achievement id is "level" followed by the level number, reported as fully complete.
        Social.ReportProgress("level" + level, 100, success => Social.ShowAchievementsUI());
    }

    public static void GameStart()
    {
        // GameStart passes an empty callback, while the other transition methods pass the caller's
        // action through unchanged.
        Ads.ads.showAdMobInterstitialOnly(delegate { });
    }

    public static void LoadGame(Action cb)
    {
        Ads.ads.showAdMobInterstitialOnly(cb);
    }

    public static void GamePause(Action cb)
    {
        Ads.ads.showAdMobInterstitialOnly(cb);
    }

    public static void ExitGame(Action cb)
    {
        Ads.ads.showAdMobInterstitialOnly(cb);
    }

    public static void ExitMenu(Action cb)
    {
        Ads.ads.showAdMobInterstitialOnly(cb);
    }

    /// <summary>
    /// 看完激励视频得金币或点券
    /// </summary>
    public static void GetFreeCoint()
    {
        Ads.ads.showRewardedVideo(delegate
        {
            // GameMgr.isGetCoins picks the reward: 1000 coins when set, otherwise one ticket.
            if (GameMgr.Instance.isGetCoins)
            {
                PlayerManager.Instance.AddCoins(1000);
            }
            else
            {
                PlayerManager.Instance.AddTickets(1);
            }
            // Either presenter may be absent depending on the open screen, so each is null-checked
            // before its labels are refreshed.
            if (CarsViewPresenter.Instance != null)
            {
                CarsViewPresenter.Instance.UpdateCoin();
                CarsViewPresenter.Instance.UpdateTickets();
            }
            if (MapViewPresenter.Instance != null)
            {
                MapViewPresenter.Instance.UpdateCoins();
                MapViewPresenter.Instance.UpdateTickets();
            }
        });
    }
}
