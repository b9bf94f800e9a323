// Stand-in for the Google Play Games plugin: sign-in succeeds for the local player; each board's
// best score and each achievement's progress are kept while signed in and printed by the two
// screens. Below it, declarations only for the plugin files in src/.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly PlayGamesClientConfiguration config;
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        string authCode;
        bool signedIn;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration) { config = configuration; }

        public static PlayGamesPlatform Instance { get; private set; }
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform(configuration);

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance = Instance ?? new PlayGamesPlatform(new PlayGamesClientConfiguration());
            return Instance;
        }

        public ILocalUser localUser => this;
        public string userName => Environment.UserName;

        /// <summary>
        /// Always succeeds at once with no account prompt, unlike the plugin, where sign-in can
        /// fail or be cancelled; each call makes a new auth code.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            authCode = Guid.NewGuid().ToString("N");
            Debug.Log("Play Games: signed in as " + userName);
            callback(true);
        }

        public string GetServerAuthCode() => signedIn && config.serverAuthCode ? authCode : null;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn) scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : long.MinValue);
            callback(signedIn);
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            if (signedIn) progress[achievementID] = Math.Max(value, progress.TryGetValue(achievementID, out double had) ? had : 0);
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            // Logs the kept bests instead of opening the plugin's leaderboard screen.
            Debug.Log("Play Games leaderboards:" + (scores.Count == 0 ? " none" : ""));
            foreach (KeyValuePair<string, long> s in scores) Debug.Log("  " + s.Key + ": " + s.Value);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements:" + (progress.Count == 0 ? " none" : ""));
            foreach (KeyValuePair<string, double> p in progress) Debug.Log("  " + p.Key + ": " + p.Value + "%");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        internal bool serverAuthCode;

        public class Builder
        {
            bool serverAuthCode;

            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                serverAuthCode = true;
                return this;
            }

            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { serverAuthCode = serverAuthCode };
        }
    }

    public enum ResponseStatus { Success = 1, InternalError = -2, Timeout = -5 }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
        string Id { get; }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class PlatformUtils
    {
    }
}
