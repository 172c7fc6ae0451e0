/*
 * Shows the end-of-run panel. Awake fills the localized labels once and caches the child Texts and
 * Images. Activate fills the counters from ScoreManager, flags new records, reports achievement
 * progress and fades the panel in. Deactivate fades it out and then disables the object. Both
 * fades loop on the overlay image's alpha and copy that alpha to every other cached Text and
 * Image. Each entry point stops running coroutines first, so a fade-in and a fade-out never run
 * together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour {

    /// <summary>
    /// Seconds waited before the fade-in starts; skipped when Activate is called with stopped set
    /// to true.
    /// </summary>
    [SerializeField] private float gameOverDelay = 3f;
    [SerializeField] private Image gameOverImage;
    [SerializeField] private Text minionsKilledCounterText;
    [SerializeField] private Text timeCounterText;
    [SerializeField] private Text bossesKilledCounterText;
    /// <summary>
    /// Activate hides this object and shows HideOnScreenshot whenever the panel opens.
    /// </summary>
    [SerializeField] private GameObject ShowOnScreenshot;
    [SerializeField] private GameObject HideOnScreenshot;
    [Header("-- Language Texts --")]
    [Space(10)]
    [SerializeField]
    private Text menuText;
    [SerializeField] private Text tryAgainText;
    [SerializeField] private Text minionsKilledText;
    [SerializeField] private Text minionsKilledNewScore;
    [SerializeField] private Text timeText;
    [SerializeField] private Text timeTextNewScore;
    [SerializeField] private Text bossesKilledText;
    [SerializeField] private Text bossesKilledNewScore;
    [SerializeField] private Text leaderboardsText;
    [SerializeField] private Text achievementsText;
    [SerializeField] private Text shareText;

    /// <summary>
    /// Filled once in Awake, where GetComponentsInChildren leaves out inactive children; objects
    /// enabled later are not faded.
    /// </summary>
    private Text[] texts;
    private Image[] images;
    /// <summary>
    /// Once a threshold is reached, its flag stops further reports for the life of this component;
    /// the flags are not saved anywhere.
    /// </summary>
    private bool minions1Achievement;
    private bool minions2Achievement;
    private bool minions3Achievement;
    private bool bosses1Achievement;
    private bool bosses2Achievement;

    private void Awake() {
        minionsKilledText.text = LanguageStrings.Instance.MinionsKilled;
        timeText.text = LanguageStrings.Instance.Time;
        bossesKilledText.text = LanguageStrings.Instance.BossesKilled;
        minionsKilledNewScore.text = LanguageStrings.Instance.NewScore;
        timeTextNewScore.text = LanguageStrings.Instance.NewScore;
        bossesKilledNewScore.text = LanguageStrings.Instance.NewScore;
        menuText.text = LanguageStrings.Instance.BackMainMenu;
        tryAgainText.text = LanguageStrings.Instance.TryAgain;
        leaderboardsText.text = LanguageStrings.Instance.Leaderboards;
        achievementsText.text = LanguageStrings.Instance.Achievements;
        shareText.text = LanguageStrings.Instance.Share;
        texts = GetComponentsInChildren<Text>();
        images = GetComponentsInChildren<Image>();
    }

    public void Activate(bool stopped = false) {
        // If the panel is already active, this returns at once, so the counters and the fade are
        // not restarted.
        if (!gameObject.activeSelf) {
            StopAllCoroutines();
            gameObject.SetActive(true);
            ShowOnScreenshot.SetActive(false);
            HideOnScreenshot.SetActive(true);

            // The isNewScore and currentScores reads below come after this call.
            ScoreManager.Instance.UpdateCounters();

            minionsKilledNewScore.enabled = ScoreManager.Instance.isNewScore[(int)ScoreType.MinionCount];
            timeTextNewScore.enabled = ScoreManager.Instance.isNewScore[(int)ScoreType.TimeCount];
            bossesKilledNewScore.enabled = ScoreManager.Instance.isNewScore[(int)ScoreType.BossCount];

            minionsKilledCounterText.text = ScoreManager.Instance.currentScores[(int)ScoreType.MinionCount].ToString();
            bossesKilledCounterText.text = ScoreManager.Instance.currentScores[(int)ScoreType.BossCount].ToString();
            // t.Minutes is only the minutes part (0 to 59), so 125 seconds shows "02:05" and 3725
            // seconds also shows "02:05".
            TimeSpan t = TimeSpan.FromSeconds(ScoreManager.Instance.currentScores[(int)ScoreType.TimeCount]);
            timeCounterText.text = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);

            Check4Achievement();

            StartCoroutine(GameOverFadeIn(stopped));
        }
    }

    public void Deactivate() {
        if (gameObject.activeSelf) {
            StopAllCoroutines();
            StartCoroutine(GameOverFadeOut());
        }
    }

    /// <summary>
    /// Sets the overlay and all faded elements to alpha 0, then raises alpha by 1 per second until
    /// it reaches 0.8, which takes about 0.8 s. The last step can overshoot slightly.
    /// </summary>
    private IEnumerator GameOverFadeIn(bool stopped) {
        gameOverImage.gameObject.SetActive(true);
        Color c = gameOverImage.color;
        c.a = 0f;
        gameOverImage.color = c;

        ChangeTextsAlpha(0f);

        if (!stopped) {
            yield return new WaitForSeconds(gameOverDelay);
        }

        while (gameOverImage.color.a < 0.8f) {
            c = gameOverImage.color;
            c.a += 1f * Time.deltaTime;
            gameOverImage.color = c;
            ChangeTextsAlpha(c.a);
            yield return null;
        }
    }

    /// <summary>
    /// Lowers alpha from its current value by 1 per second, so a fade-in cut off by Deactivate
    /// fades out from where it stopped. The object is disabled once alpha is at or below 0.
    /// </summary>
    private IEnumerator GameOverFadeOut() {
        Color col;

        while (gameOverImage.color.a > 0f) {
            col = gameOverImage.color;
            col.a -= 1f * Time.deltaTime;
            gameOverImage.color = col;
            ChangeTextsAlpha(col.a);
            yield return null;
        }

        gameObject.SetActive(false);
    }


    /// <summary>
    /// Uses minionsKilledText's color as the template, so every cached Text and Image takes its RGB
    /// and only alpha changes. The overlay is skipped so it keeps its own color.
    /// </summary>
    private void ChangeTextsAlpha(float alpha) {
        Color a = minionsKilledText.color;
        a.a = alpha;
        foreach(Text t in texts) {
            t.color = a;
        }
        foreach(Image z in images) {
            if(z != gameOverImage) {
                z.color = a;
            }
        }
    }

    /// <summary>
    /// For each achievement whose flag is still unset, it reports progress as score / threshold *
    /// 100, uncapped. For example, a best minion count of 1200 sends 24, 40 and 240 and sets only
    /// the 500 flag.
    /// </summary>
    private void Check4Achievement() {
        int score = ScoreManager.Instance.GetBestScoreType(ScoreType.MinionCount);

        if (!minions3Achievement) {
            SocialManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_MINIONS_5000", ((float)score / 5000) * 100);
            if (score >= 5000) {
                minions3Achievement = true;
            }
        }
        if (!minions2Achievement) {
            SocialManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_MINIONS_3000", ((float)score / 3000) * 100);
            if (score >= 3000) {
                minions2Achievement = true;
            }
        }
        if (!minions1Achievement) {
            SocialManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_MINIONS_500", ((float)score / 500) * 100);
            if (score >= 500) {
                minions1Achievement = true;
            }
        }

        score = ScoreManager.Instance.GetBestScoreType(ScoreType.BossCount);

        if (!bosses1Achievement) {
            SocialManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_BOSSES_50", ((float)score / 50) * 100);
            if (score >= 50) {
                bosses1Achievement = true;
            }
        }

        // The last achievement uses this run's boss count rather than the best, so all 3 bosses
        // must fall in a single run.
        score = ScoreManager.Instance.GetCurrentScoreType(ScoreType.BossCount);
        if (!bosses2Achievement) {
            SocialManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_BOSSES_3_IN_RUN", ((float)score / 3) * 100);
            if (score >= 3) {
                bosses2Achievement = true;
            }
        }
    }
}
