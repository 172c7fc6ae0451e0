/*
 * Tracks per-run kill counts and survival time in four-slot arrays indexed by ScoreType, keeps the
 * best values in PlayerPrefs, and reports a finished run to leaderboards and analytics. Awake
 * subscribes to GameManager state changes and SaveManager load requests, zeroes the run, then
 * merges stored bests. Game-state changes flip a flag that a coroutine started in Start polls
 * every five seconds to unlock achievements. UpdateScore is called per kill, and UpdateCounters
 * closes a run by computing the time slot, raising bests, flagging new records and saving. Awake
 * needs GameManager and SaveManager instances and objects tagged Moon and Player to exist already.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this without checking for an earlier one, so Instance returns whichever
    /// component awoke last.
    /// </summary>
    static ScoreManager instance = null;

    [HideInInspector]
    public int[] currentScores;
    [HideInInspector]
    public int[] bestScores;
    [HideInInspector]
    public bool[] isNewScore;

    Moon moon;
    Player player;
    bool check4Achievements;
    float timeAtStart;
    bool resist1Achievement;
    bool resist2Achievement;
    bool resist3Achievement;
    bool fly1Achievement;
    bool fly2Achievement;
    bool fly3Achievement;
    bool starsAchievement;
    public static ScoreManager Instance
    {
        get
        {
            return instance;
        }
    }
    public void Awake()
    {
        instance = this;
        GameManager.Instance.onStateChanged.AddListener(GameStateChanged);
        SaveManager.Instance.onLoadRequest.AddListener(LoadData);

        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // Four slots, one per ScoreType value; every array access casts the enum to its index.
        currentScores = new int[4];
        bestScores = new int[4];
        isNewScore = new bool[4];
        
        // Reset leaves bests at zero here because the arrays are new, so LoadData then fills them
        // from PlayerPrefs.
        Reset();
        LoadData();
    }
    // Los distintos puntajes significan los siguientes:
    // 0 = minion
    // 1 = boss
    // 2 = time
    // 3 = score ( regular )

    public void Start()
    {
        StartCoroutine(Check4Achievement());
    }

    public void LoadData()
    {
        // A stored value only ever raises the in-memory best: a stored 12 against an in-memory 15
        // keeps 15.
        if (PlayerPrefs.HasKey("MinionBestScore") && PlayerPrefs.GetInt("MinionBestScore") > bestScores[(int)ScoreType.Minion])
            bestScores[(int)ScoreType.Minion] = PlayerPrefs.GetInt("MinionBestScore");
        if (PlayerPrefs.HasKey("BossBestScore") && PlayerPrefs.GetInt("BossBestScore") > bestScores[(int)ScoreType.Boss])
            bestScores[(int)ScoreType.Boss] = PlayerPrefs.GetInt("BossBestScore");
        if (PlayerPrefs.HasKey("TimeBestScore") && PlayerPrefs.GetInt("TimeBestScore") > bestScores[(int)ScoreType.Time])
            bestScores[(int)ScoreType.Time] = PlayerPrefs.GetInt("TimeBestScore");
        // The Total best is never stored; it is rebuilt as the sum of the minion and boss bests,
        // e.g. 40 and 3 give 43.
        bestScores[(int)ScoreType.Total] = bestScores[(int)ScoreType.Minion] + bestScores[(int)ScoreType.Boss];
    }
    /// <summary>
    /// Writes only the three stored slots; with the default argument it also asks SaveManager to
    /// push the save.
    /// </summary>
    void SaveData(bool cloudSave = true)
    {
        PlayerPrefs.SetInt("MinionBestScore", bestScores[(int)ScoreType.Minion]);
        PlayerPrefs.SetInt("BossBestScore", bestScores[(int)ScoreType.Boss]);
        PlayerPrefs.SetInt("TimeBestScore", bestScores[(int)ScoreType.Time]);
        if (cloudSave)
            SaveManager.Instance.UpdateSave();
    }

    public void UpdateScore(ScoreType scoreType)
    {
        // Each call also counts toward Total, so passing ScoreType.Total itself adds two to that
        // slot.
        currentScores[(int)scoreType]++;
        currentScores[(int)ScoreType.Total]++;
    }

    public void UpdateCounters()
    {
        // Merges stored bests first so the comparison below runs against the higher of memory and
        // PlayerPrefs.
        LoadData();// to prevent some errors
        // timeAtStart stays at -1 until the InGame state sets it, so a run that never reached
        // InGame records zero seconds.
        if (timeAtStart < 0)
            currentScores[(int)ScoreType.Time]=0;
        else
            currentScores[(int)ScoreType.Time] = Mathf.FloorToInt(Time.time - timeAtStart);

        // All four slots are compared, Total included; isNewScore stays set until the next Reset.
        for (int i = 0; i< currentScores.Length;i++)
            if (currentScores[i] > bestScores[i])
            {
                bestScores[i] = currentScores[i];
                isNewScore[i] = true;
            }
        SocialManager.Instance.SendScore(currentScores[(int)ScoreType.Minion], "YOUR_LEADERBOARD_MINIONS_ID");
        // The seconds value is scaled by 1000 before sending, so 125 seconds is sent as 125000.
        SocialManager.Instance.SendScore(currentScores[(int)ScoreType.Time]*1000f, "YOUR_LEADERBOARD_TIME_ID");
        SocialManager.Instance.SendScore(currentScores[(int)ScoreType.Boss], "YOUR_LEADERBOARD_BOSSES_ID");
        
        //Save stuff
        SaveData();
        //Analytics stuff
        var data = new Dictionary<string, object>();
        data.Add("MinionsKilled", currentScores[(int)ScoreType.Minion]);
        data.Add("BossesKilled", currentScores[(int)ScoreType.Boss]);
        data.Add("TimePlayed", currentScores[(int)ScoreType.Time]);
        // Only the minion, boss and time values of this run are sent; Total is not part of the
        // event.
        Analytics.CustomEvent("gameOver", data);
    }

    public void GameStateChanged(GameState gameState)
    {//Cuando se esté en Game, vamos a inicializar el checkeo de los logros. si están en menu, le dejamos de hacer ese checkeo.
        // Only InGame enables polling, and it also restarts the moon's counters and the run clock;
        // every other state turns polling off.
        switch (gameState)
        {
            case GameState.StartingGame:
                check4Achievements = false;
                break;
            case GameState.InGame:
                moon.ResetAchievementCounters();
                timeAtStart = Time.time;
                check4Achievements = true;
                break;
            case GameState.GameOver:
                check4Achievements = false;
                break;
            default:
                check4Achievements = false;
                break;
        }
    }
    /// <summary>
    /// Passing true clears bests in memory only; PlayerPrefs is untouched, so the next LoadData
    /// brings the stored bests back.
    /// </summary>
    public void Reset(bool resetBestScore = false)
    {
        for (int i = 0; i < currentScores.Length; i++)
        {
            currentScores[i] = 0;
            isNewScore[i] = false;
            if (resetBestScore)
                bestScores[i] = 0;
        }
        // -1 marks that no run has started, which UpdateCounters reads as zero elapsed time.
        timeAtStart = -1;
        check4Achievements = false;
    }

    /// <summary>
    /// Runs for the whole life of the component. The achievement flags are never cleared by Reset,
    /// so each achievement is unlocked at most once per component lifetime.
    /// </summary>
    IEnumerator Check4Achievement()
    {
        while (true)
        {
            if (check4Achievements)
            {
                // Measured from the moon's last damage, not from the run start.
                float elapsedTime = Time.time - moon.timeOnLastDamage;
                // The else-if chain unlocks at most one tier per poll: at 320 seconds tier 3
                // unlocks first, then tier 2 on the next poll five seconds later, then tier 1.
                if (elapsedTime >= 5 * 60 && !resist3Achievement)//300
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_RESIST_3_ID", 100f);
                    resist3Achievement = true;
                }
                else if (elapsedTime >= 3 * 60 && !resist2Achievement)//180
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_RESIST_2_ID", 100f);
                    resist2Achievement = true;
                }
                else if (elapsedTime >= 60 && !resist1Achievement)
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_RESIST_1_ID", 100f);
                    resist1Achievement = true;
                }

                // The same one-tier-per-poll chain applies to flying time, with 30, 20 and 10 as
                // thresholds.
                elapsedTime = player.timeFlying;
                if (elapsedTime >= 30 && !fly3Achievement)
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_FLY_3_ID", 100f);
                    fly3Achievement = true;
                }
                else if (elapsedTime >= 20 && !fly2Achievement)
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_FLY_2_ID", 100f);
                    fly2Achievement = true;
                }
                else if (elapsedTime >= 10 && !fly1Achievement)
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_FLY_1_ID", 100f);
                    fly1Achievement = true;
                }

                int starsAcquired = moon.StarsCollected();
                if (starsAcquired >= 25 && !starsAchievement)
                {
                    SocialManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_STARS_ID", 100f);
                    starsAchievement = true;
                }
            }
            // Five-second polling means an unlock can come up to five seconds after its threshold
            // is crossed.
            yield return new WaitForSeconds(5f);
        }
    }

    #region getScore
    /// <summary>
    /// returns the current score on a given type. 
    /// </summary>
    /// <param name="type">the desired score type. </param>
    /// <returns></returns>
    public int GetCurrentScoreType(ScoreType type)
    {
        // A type whose index is outside the four slots throws IndexOutOfRangeException.
        return currentScores[(int)type];
    }
    /// <summary>
    /// returns the best score on a given type. 
    /// </summary>
    /// <param name="type">the desired score type. </param>
    /// <returns></returns>
    public int GetBestScoreType(ScoreType type)
    {
        return bestScores[(int)type];
    }
    #endregion
}
