using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Analytics;

/// <summary>
/// Ad Type based on monetization Ids for Unity Ads and AdMob
/// </summary>
public enum AdType
{
    NonSkippableVideo,
    SkippableVideo
}

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance => instance;

    public int SecondsToAllowClickedAd => secondsToAllowClickedAd;
    /// <summary>
    /// Seconds left before another clicked ad is allowed, clamped to 0..secondsToAllowClickedAd.
    /// With 600 and a click 150 s ago this gives 450.
    /// </summary>
    public int RemainingSecondsToAllowClickedAd => Mathf.Clamp(secondsToAllowClickedAd - Mathf.FloorToInt(Time.time - lastClickedAdTimeStamp), 0, secondsToAllowClickedAd);
    public bool NoAdsPurchased => noAdsPurchased;

    private static AdsManager instance = null;

    // Monetization Ids for ads providers
    private string nonSkipableVideoId = "rewardedVideo"; // Arriba
    private string skipableVideoId = "video"; //abajo

    // time and values related to personalized click based ad!
    float lastClickedAdTimeStamp;
    [Tooltip("Seconds to show automatic Ad")]
    [SerializeField]
    private int secondsToShowVideoAd = 300; // 5 minutes
    private float lastAdTimeStamp;
    [SerializeField]
    private int minPlayedSecondsToShowAd = 180; // 3 minutes
    bool readyToShowTimedAd;

    // Only can show clicked ad each secondsToAllowClickedAd
    [SerializeField]
    private int secondsToAllowClickedAd = 600; // 10 min
    [SerializeField]
    private int minPlayedGamesToShowVideoAd = 2;

    // Interstitial AD
    InterstitialAd interstitial;

    bool retryGame;

    // AD
    AdType lastAdShown = AdType.NonSkippableVideo;
    bool noAdsPurchased;

    bool minGameTimePlayed = false;
    int timesAdShowTried = 0;

    /// <summary>
    /// Listeners are added before the singleton is set, so SaveManager and GameManager instances
    /// must already exist when this Awake runs.
    /// </summary>
    public void Awake()
    {
        // Load data updating events
        SaveManager.Instance.onLoadRequest.AddListener(LoadData);
        GameManager.Instance.onStateChanged.AddListener(GameStateChanged);

        // Set singleton
        instance = this;

        // Load data
        LoadData();

    }

    public void Start()
    {
        // Following timed Ad
        UpdateTimedAdCounter(0.5f);
        // Initialize value of last ad
        lastAdShown = AdType.NonSkippableVideo;
        // Negative infinity makes the first time check in ShowAD always pass, so the first ad is
        // not held back by secondsToShowVideoAd.
        lastAdTimeStamp = Mathf.NegativeInfinity;
    }

    /// <summary>
    /// Load from PlayerPrefs LastClickedAdTime
    /// </summary>
    public void LoadData()
    {
        // Once noAdsPurchased is true in memory, a reload never turns it back off; only
        // ResetNoAdsPurchase does that.
        if (!noAdsPurchased && PlayerPrefs.HasKey("NoAdsPurchased"))
            noAdsPurchased = PlayerPrefs.GetInt("NoAdsPurchased") == 1;

        if (PlayerPrefs.HasKey("RemainingSecondsToAllowClickedAd"))
        {
            // Rebuilds the click time from the stored remaining seconds. With 600 and 450 left,
            // the stamp becomes -150, meaning 150 s had passed when the app last saved.
            lastClickedAdTimeStamp = -(secondsToAllowClickedAd - PlayerPrefs.GetInt("RemainingSecondsToAllowClickedAd"));
            DateTime exitDateTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("SysTimeOnExit")));
            // Wall-clock time spent outside the app also counts toward the cooldown. GetString
            // returns an empty string if SysTimeOnExit is missing, and Convert.ToInt64 throws on
            // that.
            lastClickedAdTimeStamp -= (float)DateTime.Now.Subtract(exitDateTime).TotalSeconds;
        }
        else
        {
            // With no saved value, the cooldown counts as already elapsed at startup.
            lastClickedAdTimeStamp = -secondsToAllowClickedAd;
        }

        // Writes the values back right away, so the exit time is refreshed every time data is
        // loaded.
        SaveData();
    }

    /// <summary>
    ///  Save RemainingSecondsToAllowClickedAd, SysTimeOnExit, NoAdsPurchased
    /// </summary>
    void SaveData()
    {
        PlayerPrefs.SetInt("RemainingSecondsToAllowClickedAd", RemainingSecondsToAllowClickedAd);
        PlayerPrefs.SetString("SysTimeOnExit", DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetInt("NoAdsPurchased", noAdsPurchased ? 1 : 0);
    }

    public void ResetNoAdsPurchase()
    {
        noAdsPurchased = false;
        SaveData();
    }

    /// <summary>
    /// Save Clicked Ad Time
    /// </summary>
    public void OnApplicationQuit()
    {
        SaveData();
    }

    /// <summary>
    /// Turns ready to show ad once finished the timed ad time
    /// </summary>
    void PutOnReadyToShowTimedAd()
    {
        readyToShowTimedAd = true;
    }

    /// <summary>
    /// Resets the timer to count again to show the next timed ad
    /// </summary>
    /// <param name="value"></param>
    void UpdateTimedAdCounter(float value = 1)
    {
        // Clears any pending ready call and the ready flag. The value argument is not read.
        CancelInvoke("PutOnReadyToShowTimedAd");
        readyToShowTimedAd = false;
    }

    /// <summary>
    /// Listens to game state changes
    /// </summary>
    public void GameStateChanged(GameState gameState)
    {
        // Nothing happens for any state at the moment, in game or not.
        if (gameState != GameState.InGame)
            return;
    }

    private void HandleTimedShowResult(ShowResult result)
    {
        switch (result)
        {
            // COMPLETED!
            case ShowResult.Finished:
                Debug.Log("Timed Video completed.");
                UpdateTimedAdCounter();
                break;
            // SKIPPED!
            case ShowResult.Skipped:
                Debug.LogWarning("Timed Video was skipped.");
                UpdateTimedAdCounter(0.8f);
                break;
            // FAILED!
            case ShowResult.Failed:
                UpdateTimedAdCounter(0.5f);
                Debug.LogError("Timed Video failed to show.");
                break;
        }
    }

    /// <summary>
    /// Show a UnityAd of type specified
    /// </summary>
    /// <param name="type"></param>
    public void ShowUnityAd(AdType type)
    {
        // Every Unity ad shown through here reports back to HandleShowResult, which then moves on
        // to retry or the menu.
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        Analytics.CustomEvent("UnityAdTry");

        // If the ad is not ready, nothing is shown and the result is handled as a failed ad, so
        // the game still goes on.
        if (Advertisement.IsReady(GetZoneIdByAdType(type)))
        {
            Advertisement.Show(GetZoneIdByAdType(type), options);
            Analytics.CustomEvent("UnityAdShown");
        }
        else
        {
            HandleShowResult(ShowResult.Failed);
        }
    }

    /// <summary>
    /// According to AD Type get the corresponding monetization ZONE ID
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetZoneIdByAdType(AdType type)
    {
        switch (type)
        {
            case AdType.NonSkippableVideo:
                return nonSkipableVideoId;
            case AdType.SkippableVideo:
            default:
                return skipableVideoId;
        }
    }

    /// <summary>
    /// Handles once a AD is shown and its result
    /// </summary>
    /// <param name="result"></param>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // COMPLETED!
            case ShowResult.Finished:
            // SKIPPED!
            case ShowResult.Skipped:
                 // Finished and skipped ads both reset the play-time gate and the try count. A
                 // failed ad leaves both as they were.
                 minGameTimePlayed = false;
                timesAdShowTried = 0;
                break;
            // FAILED!
            case ShowResult.Failed:
                break;
        }
        // Continues with whatever retryGame was set to by ShowADThenMenu or ShowADThenRetry.
        if (retryGame)
        {
            GameManager.Instance.RetryGame();

        }
        else
        {
            GameManager.Instance.GoToMainMenu();
        }
    }

    /// <summary>
    /// Request AdMob banner for the game
    /// </summary>
    public void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an ad request for this test device.
        AdRequest request = new AdRequest.Builder()
        .AddTestDevice(SystemInfo.deviceUniqueIdentifier)
        .Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Request AdMob interstitial ads
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID";

        // A new request is made only when there is no interstitial yet or the current one has not
        // loaded.
        if (interstitial == null || !interstitial.IsLoaded())
        {
            // The one it replaces is released first.
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            // Create an interstitial.
            interstitial = new InterstitialAd(adUnitId);
            // Load an interstitial ad.
            AdRequest request = new AdRequest.Builder()
            .Build();
            interstitial.LoadAd(request);
        }
    }

    /// <summary>
    /// Attempts to show an interstitial
    /// </summary>
    public void ShowInterstitial()
    {
        Analytics.CustomEvent("InterstitialTry");
        // Does nothing if no interstitial has been requested or it has not finished loading.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            Analytics.CustomEvent("InterstitialShown");
        }
    }

    public void ShowAD()
    {
        bool adShown = false;
        if (!noAdsPurchased)
        {
            timesAdShowTried++;
            // After more than five tries, ads stop waiting for the minimum play time.
            if (timesAdShowTried > 5)
            {
                minGameTimePlayed = true;
            }
            // timeOnBeginningGame is set in GameManager.IntroductionFinished. With 180 s as the
            // minimum, a round longer than three minutes opens the gate.
            if (!minGameTimePlayed && Time.time - GameManager.Instance.timeOnBeginningGame > minPlayedSecondsToShowAd)
            { 
                minGameTimePlayed = true;
            }

            if (minGameTimePlayed)
            {
                // At least secondsToShowVideoAd must pass between ads, e.g. 300 s.
                if (Time.time - lastAdTimeStamp >= secondsToShowVideoAd)
                {
                    adShown = true;

                    // The two kinds take turns: the one not shown last comes next.
                    if (lastAdShown == AdType.SkippableVideo)
                    {
                        // SHOW REGULAR VIDEO AD!
                        ShowUnityAd(AdType.NonSkippableVideo);
                        lastAdShown = AdType.NonSkippableVideo;
                    }
                    else if (lastAdShown == AdType.NonSkippableVideo)
                    {
                        // SHOW REWARDED VIDEO AD!
                        ShowUnityAd(AdType.SkippableVideo);
                        lastAdShown = AdType.SkippableVideo;
                    }

                    // The stamp is set even when ShowUnityAd could not show anything because no ad
                    // was ready.
                    lastAdTimeStamp = Time.time;

                }
            }
        }

        // When no ad is shown, the game goes straight on, because HandleShowResult will not be
        // called to do it.
        if (!adShown)
        {
            if (retryGame)
            {
                GameManager.Instance.RetryGame();
            }
            else
            {
                GameManager.Instance.GoToMainMenu();
            }
        }
    }

    public void ShowADThenMenu()
    {
        retryGame = false;
        ShowAD();
    }

    public void ShowADThenRetry()
    {
        retryGame = true;
        ShowAD();
    }

    public void PurchasedAdsDeactivation()
    {
        noAdsPurchased = true;
        SaveData();
    }
}
