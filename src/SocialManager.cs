/*
 * Wraps Google Play Games sign-in, achievements, leaderboards and score reporting, logging
 * outcomes to Unity Analytics. Awake publishes the component statically; Start, outside desktop
 * players and editors, activates the platform and tries a silent sign-in. A failed silent attempt
 * falls back to an interactive one unless the PlayerPrefs key SignInRefused holds 1, which the
 * interactive callback writes on refusal and clears on success. Either successful sign-in makes
 * SaveManager load the saved game.
 */
using UnityEngine;
using UnityEngine.Analytics;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class SocialManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake, so it stays null until one has run; with several SocialManagers, the last to
    /// wake wins.
    /// </summary>
    static SocialManager instance = null;

    public static SocialManager Instance
    {
        get
        {
            return instance;
        }
    }

    public bool IsAuthenticated
    {
        get
        {
            return PlayGamesPlatform.Instance.localUser.authenticated;
        }
    }

    public void Awake()
    {
        instance = this;
    }
    public void Start()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor 
            && Application.platform != RuntimePlatform.OSXEditor 
            && Application.platform != RuntimePlatform.OSXPlayer
            && Application.platform != RuntimePlatform.WindowsPlayer
            )
        {
            ActivatePlayGamesPlatform();
            SignIn(true);
            // A player who refused sign-in before is not prompted again on each launch.
            if (PlayerPrefs.GetInt("SignInRefused") == 0)
            {
                // A second attempt through the generic Social API, which Activate points at Play
                // Games; GetInt yields 0 for a missing key, so a first launch reaches here.
                Social.localUser.Authenticate(success =>
                {
                    Analytics.CustomEvent("UserAuthenticate " + success);
                    Debug.Log("USER0" + success);
                });
            }
        }
    }

    void ActivatePlayGamesPlatform()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    public void SignIn(bool isSilent = false) //public callback pour les boutons ui
    {

        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Already authenticated users trigger nothing; silent attempts route to
            // SilentSignInCallback, which may chain into the interactive path.
            if (isSilent)
            {
                PlayGamesPlatform.Instance.Authenticate(SilentSignInCallback, true);
            }
            else
            {

                PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
            }
        }
    }

    public void SilentSignInCallback(bool success)
    {
        if (success)
        {
            Analytics.CustomEvent("SuccesfulSilentSignIn");
            Debug.Log("Silent signed in!");
            SaveManager.Instance.LoadSavedGame();
        }
        else
        {
            Analytics.CustomEvent("FailedSilentSignIn");
            Debug.Log("Silent sign-in failed...");

            // Stays 0 when the key was never written, so a player with no recorded refusal gets
            // the consent prompt.
            int hadSignedIn = 0;
            if (PlayerPrefs.HasKey("SignInRefused"))
            {
                hadSignedIn = PlayerPrefs.GetInt("SignInRefused");
            }

            if(hadSignedIn == 0)
            {
                Debug.Log("...trying consent sign-in");
                SignIn(false);
            }
        }
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Analytics.CustomEvent("SuccesfulSignIn");
            Debug.Log("Signed in!");
            PlayerPrefs.SetInt("SignInRefused", 0);
            SaveManager.Instance.LoadSavedGame();
        }
        else
        {
            Analytics.CustomEvent("SignInRefused");
            Debug.Log("Sign-in failed...");
            // Persists across launches, stopping Start and the silent fallback from prompting
            // until a later successful interactive sign-in writes 0.
            PlayerPrefs.SetInt("SignInRefused", 1);
        }
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public void ShowAchievements()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            Analytics.CustomEvent("SuccesfulShowAchievements");
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            Analytics.CustomEvent("FailedShowAchievements");
            Debug.Log("Cannot show Achievements, not logged in... trying sign-in");
            SignIn(false);
        }
    }

    public bool UnlockAchievement(string achievementID, double progress = 100)
    {
        Debug.Log("Unlock achievement: "+achievementID);
        bool achievementGranted = false;

        // Reports only for an authenticated user, a non-null ID and a still-locked achievement;
        // otherwise false is returned with nothing reported.
        if (PlayGamesPlatform.Instance.localUser.authenticated && achievementID!=null && !PlayGamesPlatform.Instance.GetAchievement(achievementID).IsUnlocked)
        {
            PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, success =>
            {
                achievementGranted = success;
            });
        }

        return achievementGranted;
    }

    public void ShowLeaderboards()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            Analytics.CustomEvent("SuccesfulShowLeaderboards");
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            Analytics.CustomEvent("FailedShowLeaderboards");
            Debug.Log("Cannot show leaderboard: not authenticated... trying sign-in");
            // No argument means a silent attempt, unlike ShowAchievements, though its callback
            // still falls back to consent unless a refusal is recorded.
            SignIn();
        }
    }

    public bool SendScore(float score, string leaderboardID)
    {
        bool scoreSended = false;
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // The cast drops the fraction, so a score of 12.9 is reported as 12.
            Social.ReportScore((long)score, leaderboardID, success =>
            {
                scoreSended = success;
            });
        }

        return scoreSended;
    }
}
