// Stand-in for the sign-in and leaderboard service behind Unity's Social API, and for Unity Ads.
// Neither service is rebuilt: one local player signs in, and the boards are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static readonly LocalUser player = new LocalUser();
        internal static readonly Dictionary<string, long> Boards = new Dictionary<string, long>();

        public static ILocalUser localUser => player;

        /// <summary>Keeps the board's best score; answers false while signed out.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (player.authenticated && (!Boards.TryGetValue(board, out var best) || score > best))
                Boards[board] = score;
            callback(player.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in Boards) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
        }

        internal static void SignOut()
        {
            player.authenticated = false;
            Boards.Clear();
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Ads are not rebuilt: this empty type only gives the namespace src/ imports.</summary>
    public static class Advertisement { }
}
