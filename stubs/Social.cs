// Stand-in for the platform's sign-in/leaderboard service (Unity's UnityEngine.Social): prints what is reported and shown; every report succeeds.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.Out.WriteLine("Social.ReportScore(" + score + ", " + board + ")");
            // Always reports success here; Unity passes the platform's result, which can be false.
            callback?.Invoke(true);
        }
        public static void ShowLeaderboardUI() => Console.Out.WriteLine("Social.ShowLeaderboardUI()");
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.Out.WriteLine("Social.ReportProgress(" + achievementID + ", " + progress.ToString(CultureInfo.InvariantCulture) + ")");
            callback?.Invoke(true);
        }
        public static void ShowAchievementsUI() => Console.Out.WriteLine("Social.ShowAchievementsUI()");
    }
}
