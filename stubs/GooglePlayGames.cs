// Stand-in for the Google Play Games plugin (GooglePlayGames): a local platform with no network.
// Signing in always succeeds for a local player; unlocked achievement ids and posted scores are kept
// on PlayGamesPlatform.Instance (UnlockedAchievements, PostedScores) for callers to read; showing a
// screen logs it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesUserProfile
    {
        private string mDisplayName;

        // Only the name is shown; the id and picture are not kept.
        protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            mDisplayName = displayName;
        }

        internal string displayName
        {
            get { return mDisplayName; }
        }
    }

    // The player signed in on this device.
    public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
    {
        internal bool signedIn;

        internal PlayGamesLocalUser()
            : base("Local Player", "local_player", string.Empty)
        {
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Debug.Log("PlayGamesPlatform: signed in as " + displayName);
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        private PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();

        // Achievement ids unlocked, in unlock order, each once.
        public List<string> UnlockedAchievements = new List<string>();

        // Every score posted, in order, by leaderboard id.
        public Dictionary<string, List<long>> PostedScores = new Dictionary<string, List<long>>();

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

        // Makes this plugin the platform behind UnityEngine.Social.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return mLocalUser; }
        }

        public void SignOut()
        {
            mLocalUser.signedIn = false;
            Debug.Log("PlayGamesPlatform: signed out");
        }

        // Progress 100 unlocks the achievement; the callback says whether the report was taken.
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!mLocalUser.signedIn)
            {
                callback(false);
                return;
            }
            if (progress >= 100.0 && !UnlockedAchievements.Contains(achievementID))
            {
                UnlockedAchievements.Add(achievementID);
                Debug.Log("PlayGamesPlatform: achievement unlocked " + achievementID);
            }
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!mLocalUser.signedIn)
            {
                callback(false);
                return;
            }
            if (!PostedScores.ContainsKey(board))
            {
                PostedScores[board] = new List<long>();
            }
            PostedScores[board].Add(score);
            Debug.Log("PlayGamesPlatform: score " + score + " posted to " + board);
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("PlayGamesPlatform: achievements screen shown (unlocked: "
                + string.Join(", ", UnlockedAchievements) + ")");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            List<long> scores;
            PostedScores.TryGetValue(leaderboardId, out scores);
            Debug.Log("PlayGamesPlatform: leaderboard screen shown " + leaderboardId
                + " (scores: " + (scores == null ? string.Empty : string.Join(", ", scores)) + ")");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // Status of a call to the service: success codes are positive, failures zero or negative.
    public enum ResponseStatus
    {
        Success = 1
    }
}
