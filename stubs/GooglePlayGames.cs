// Stand-in for the Google Play Games plugin, a sign-in service that is not rebuilt here: signing in
// signs the local user in, and ReportScore keeps the best score of each board in memory. The other
// types are named by the plugin's files in src/ and called by nothing.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public ILocalUser localUser => this;

        public bool authenticated { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        /// <summary>
        /// Makes this platform Social.Active.
        /// </summary>
        public static void Activate()
        {
            Social.Active = instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || score > best[board])
            {
                best[board] = score;
            }
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            best.TryGetValue(board, out long score);
            Debug.Log("Leaderboard " + board + ": " + score);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    public enum ResponseStatus
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
