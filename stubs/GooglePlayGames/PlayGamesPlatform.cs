// Stand-in for Google Play Games, a sign-in service that is not rebuilt here: nobody is signed
// in, and each report is printed and answered false. Not Google's code.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser { get; } = new BasicApi.SignedOutUser();

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine($"Achievement {achievementID}: {progress}");
            callback?.Invoke(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine($"Leaderboard {board}: {score}");
            callback?.Invoke(false);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>The player as the service sees them without sign-in.</summary>
    public class SignedOutUser : ILocalUser
    {
        public bool authenticated => false;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}
