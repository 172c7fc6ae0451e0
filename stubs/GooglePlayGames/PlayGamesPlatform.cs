// Stand-in for Google Play Games: sign-in answers with SignInAnswer, achievements and leaderboard scores are kept in memory, saved games go to local files; nothing reaches Google.
using System;
using System.Collections.Generic;
using System.Globalization;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private sealed class PlayGamesLocalUser : ILocalUser
        {
            private readonly PlayGamesPlatform platform;

            public PlayGamesLocalUser(PlayGamesPlatform platform)
            {
                this.platform = platform;
            }

            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                platform.Authenticate(callback, false);
            }
        }

        private static PlayGamesPlatform instance;

        /// <summary>Host/test setting: what every sign-in attempt answers (default true = signed in).</summary>
        public static bool SignInAnswer = true;

        /// <summary>Host/test setting: what the saved-game selection UI answers (default SavedGameSelected).</summary>
        public static SelectUIStatus SelectUIAnswer = SelectUIStatus.SavedGameSelected;

        /// <summary>
        /// This only stores the flag, and nothing here prints more or less when it is set; in the
        /// plugin, it turns on debug logging.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        private readonly PlayGamesLocalUser user;
        private readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
        private readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        private readonly LocalSavedGameClient savedGameClient;

        private PlayGamesPlatform()
        {
            user = new PlayGamesLocalUser(this);
            savedGameClient = new LocalSavedGameClient(this);
        }

        /// <summary>Highest progress (percent) reported per achievement id; 100 or more means unlocked.</summary>
        public IDictionary<string, double> AchievementProgress => achievementProgress;

        /// <summary>Best score reported per leaderboard id.</summary>
        public IDictionary<string, long> Scores => scores;

        public ILocalUser localUser => user;

        public ISavedGameClient SavedGame => savedGameClient;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // A second initialization keeps the existing instance and its signed-in state.
            if (instance != null)
            {
                Engine.Print("[PlayGames] already initialized");
                return;
            }
            instance = new PlayGamesPlatform();
            Engine.Print("[PlayGames] initialized");
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Engine.Print("[PlayGames] activated as Social.Active");
            return Instance;
        }

        /// <summary>
        /// No sign-in screen appears: silent only changes the printed wording, and a signed-out
        /// call answers SignInAnswer at once; in the plugin, an interactive sign-in shows the Play
        /// Games flow.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent)
        {
            string kind = silent ? "silent sign-in" : "sign-in";
            if (user.authenticated)
            {
                Engine.Print("[PlayGames] " + kind + ": already signed in");
                callback?.Invoke(true);
                return;
            }
            user.authenticated = SignInAnswer;
            Engine.Print("[PlayGames] " + kind + ": " + (SignInAnswer ? "success" : "refused"));
            callback?.Invoke(SignInAnswer);
        }

        public void Authenticate(ILocalUser unused, Action<bool> callback)
        {
            Authenticate(callback, false);
        }

        public void SignOut()
        {
            user.authenticated = false;
            Engine.Print("[PlayGames] signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                Engine.Print("[PlayGames] ReportProgress " + achievementID + " " + Format(progress) + " refused (not signed in)");
                callback?.Invoke(false);
                return;
            }
            double kept;
            if (!achievementProgress.TryGetValue(achievementID, out kept) || progress > kept)
            {
                kept = progress;
                achievementProgress[achievementID] = kept;
            }
            Engine.Print("[PlayGames] ReportProgress " + achievementID + " " + Format(progress)
                + " (kept " + Format(kept) + (kept >= 100 ? ", unlocked)" : ")"));
            callback?.Invoke(true);
        }

        public Achievement GetAchievement(string achievementId)
        {
            double progress;
            achievementProgress.TryGetValue(achievementId, out progress);
            return new Achievement { IsUnlocked = progress >= 100 };
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                Engine.Print("[PlayGames] ReportScore " + board + " " + score + " refused (not signed in)");
                callback?.Invoke(false);
                return;
            }
            long best;
            if (!scores.TryGetValue(board, out best) || score > best)
            {
                best = score;
                scores[board] = best;
            }
            Engine.Print("[PlayGames] ReportScore " + board + " " + score + " (best " + best + ")");
            callback?.Invoke(true);
        }

        /// <summary>
        /// Prints the kept progress in ordinal id order instead of opening the Play Games
        /// achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Engine.Print("[PlayGames] achievements UI:" + (achievementProgress.Count == 0 ? " (none)" : ""));
            List<string> ids = new List<string>(achievementProgress.Keys);
            ids.Sort(StringComparer.Ordinal);
            foreach (string id in ids)
            {
                double progress = achievementProgress[id];
                Engine.Print("[PlayGames]   " + id + " " + (progress >= 100 ? "unlocked" : Format(progress) + "%"));
            }
        }

        /// <summary>
        /// Prints each board's best score in ordinal id order instead of opening the leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            Engine.Print("[PlayGames] leaderboards UI:" + (scores.Count == 0 ? " (none)" : ""));
            List<string> boards = new List<string>(scores.Keys);
            boards.Sort(StringComparer.Ordinal);
            foreach (string board in boards)
            {
                Engine.Print("[PlayGames]   " + board + " " + scores[board]);
            }
        }

        private static string Format(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        internal static void ResetStandIn()
        {
            instance = null;
            SignInAnswer = true;
            SelectUIAnswer = SelectUIStatus.SavedGameSelected;
            DebugLogEnabled = false;
        }
    }
}
