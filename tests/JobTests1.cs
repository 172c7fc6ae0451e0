/*
 * Drives the game end to end, one fact per feature: logo splash, tree intro, tutorial, waves,
 * dashing to stars, shooting murkies, moon wear, game over scores, the ad gate, pause, audio
 * options and credits. Each fact builds its own TestGame in a using block and feeds it input
 * through Host.Wait, Click, Key, Left, Right and Touch. It then asserts on GameManager state, the
 * active scene, UI labels found through game.Screen() or GameObject.Find, PlayerPrefs,
 * PlayGamesPlatform.Instance and Advertisement.ShownZones. The private helpers at the bottom share
 * the work: Round enters a round with the tutorial skipped, Collect and Shoot repeat input until
 * the moon holds stars or the kill count rises, and the finders turn live objects into screen
 * points for clicks. The 3.1-second waits after Play come from the intro length that Job02 pins
 * down.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests1
{
    [Fact]
    public void Job01_LogoFillsTheCircleFadesTheSentenceAndOpensTheMenu()
    {
        using (TestGame game = new TestGame())
        {
            // The waits add up, so the checks run at 1, 3, 3.9 and 5 seconds after start; at 1
            // second the charge circle must be 10 to 50 percent filled and the first sentence only
            // partly faded in.
            game.Host.Wait(1f);
            Logo logo = TestGame.Find<Logo>();
            Image circle = TestGame.Get<Image>(logo, "chargeCircle");
            Text first = TestGame.Get<Text>(logo, "firstText");
            float fill = circle.fillAmount;
            float alpha = first.canvasRenderer.GetAlpha();
            Assert.InRange(fill, 0.1f, 0.5f);
            Assert.InRange(alpha, 0.1f, 0.6f);
            Assert.Equal(LanguageStrings.Instance.FirstSentence, first.text);

            game.Host.Wait(2f);
            Assert.True(circle.fillAmount > fill);
            Assert.True(first.canvasRenderer.GetAlpha() > 0.9f);

            // At 3.9 seconds the first sentence must be almost gone and the second almost fully
            // shown, so both fades happen within these 0.9 seconds.
            game.Host.Wait(0.9f);
            Assert.True(circle.fillAmount > 0.9f);
            Assert.True(first.canvasRenderer.GetAlpha() < 0.05f);
            Assert.True(TestGame.Get<Text>(logo, "secondText").canvasRenderer.GetAlpha() > 0.95f);

            // By 5 seconds the logo has handed over to the Main scene in the MainMenu state.
            game.Host.Wait(1.1f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Assert.Equal(GameState.MainMenu, GameManager.Instance.state);
            Assert.Contains("button Play", game.Screen());
            // The menu fades in.
            CanvasRenderer play = Label("PlayText").canvasRenderer;
            // Right after the menu appears, Play's alpha must still be mid-fade, strictly between
            // 0.01 and 0.99.
            Assert.InRange(play.GetAlpha(), 0.01f, 0.99f);
            game.Host.Wait(1f);
            // Exact equality works because CanvasRenderer.GetAlpha sets alpha to the fade target
            // once the elapsed fraction reaches 1, rather than leaving a lerped value.
            Assert.Equal(1f, play.GetAlpha());
        }
    }

    [Fact]
    public void Job02_PlayRunsTheTreeIntroThenTheTutorialOrARound()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            game.Host.Click("Play");
            Assert.Equal(GameState.StartingGame, GameManager.Instance.state);
            Assert.Equal("Start", TestGame.Find<Tree_Intro>().GetComponent<Animator>().lastTrigger);
            Assert.DoesNotContain("button Play", game.Screen());
            // Still starting at 2.5 seconds but in the tutorial by 3.1, so the intro ends in
            // between; this is why Round and the other facts wait 3.1 seconds after Play.
            game.Host.Wait(2.5f);
            Assert.Equal(GameState.StartingGame, GameManager.Instance.state);
            game.Host.Wait(0.6f);
            Assert.Equal(GameState.InTutorial, GameManager.Instance.state);

            // A fresh game with SkipTutorial makes the same 3.1 seconds after Play lead to InGame
            // instead of the tutorial.
            game.Restart();
            game.ToMenu().SkipTutorial();
            game.Host.Click("Play");
            game.Host.Wait(3.1f);
            Assert.Equal(GameState.InGame, GameManager.Instance.state);
            // Four more seconds give the round time to put a star and a MinionT1 murky on screen.
            game.Host.Wait(4f);
            string screen = game.Screen();
            Assert.Contains("star Star", screen);
            Assert.Contains("enemy MinionT1", screen);
        }
    }

    [Fact]
    public void Job03_TutorialPlaysThroughAndReplaysFromOptions()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            game.Host.Click("Play");
            game.Host.Wait(3.1f);
            Assert.Equal(GameState.InTutorial, GameManager.Instance.state);
            Moon moon = TestGame.Find<Moon>();
            Text speech = TutorialManager.Instance.tutorialText;
            // Reads Tutorial_1 to Tutorial_15 by reflection, so lines[0] is Tutorial_1 and
            // lines[11] is Tutorial_12.
            List<string> lines = Enumerable.Range(1, 15)
                .Select(i => (string)typeof(LanguageStrings).GetProperty("Tutorial_" + i).GetValue(LanguageStrings.Instance))
                .ToList();
            HashSet<string> shown = new HashSet<string>();
            int mostStars = 0;
            bool readSlowly = false;
            // Each pass answers what the tutorial shows. A known line is clicked away at (1100,
            // 650). With no text, shooting enabled, a star held and a murky up, the loop clicks
            // the murky. With no text and a free star, it dashes there; otherwise it waits 0.3
            // seconds. The 300-pass cap ends the loop if the tutorial never finishes.
            for (int i = 0; i < 300 && GameManager.Instance.state == GameState.InTutorial; i++)
            {
                // Records the most stars held at once, later required to be at least 5.
                mostStars = Mathf.Max(mostStars, moon.StarsCollected());
                if (speech.text == lines[11] && !readSlowly)
                {
                    // A slow reader: the murkies came once, so nothing ends the tutorial meanwhile.
                    game.Host.Wait(40f);
                    Assert.Equal(GameState.InTutorial, GameManager.Instance.state);
                    readSlowly = true;
                }
                if (lines.Contains(speech.text))
                {
                    shown.Add(speech.text);
                    game.Host.Left(1100f, 650f, 0.05f);
                }
                else if (speech.text.Length == 0 && moon.EnableShooting && moon.StarsCollected() > 0 && LiveEnemy() != null)
                {
                    Vector3 p = ScreenPoint(LiveEnemy());
                    game.Host.Left(p.x, p.y, 0.5f);
                }
                else if (speech.text.Length == 0 && FreeStar() != null)
                {
                    Vector3 p = ScreenPoint(FreeStar());
                    game.Host.Right(p.x, p.y);
                    game.Host.Wait(0.6f);
                }
                else
                {
                    game.Host.Wait(0.3f);
                }
            }
            // The loop must have ended by leaving the tutorial rather than by the cap, with all 15
            // lines shown and TutorialDone stored as 1.
            Assert.Equal(GameState.InGame, GameManager.Instance.state);
            Assert.Equal(15, shown.Count);
            Assert.True(readSlowly);
            Assert.True(mostStars >= 5);
            Assert.True(Kills() >= 5);
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));

            // Pause, Stop, Menu, then Options and Tutorial replay the tutorial, which resets
            // TutorialDone to 0 and takes the Tutorial button off the screen.
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            game.Host.Click("Menu");
            game.Host.Wait(1f);
            game.Host.Click("Options");
            game.Host.Click("Tutorial");
            Assert.Equal(GameState.InTutorial, GameManager.Instance.state);
            Assert.Equal(0, PlayerPrefs.GetInt("TutorialDone"));
            game.Host.Wait(1f);
            Assert.NotEmpty(speech.text);
            // xUnit's StartsWith takes the expected prefix first, so this asserts that the text
            // shown is a prefix of Tutorial_1, which holds while the line is still being typed.
            Assert.StartsWith(speech.text, lines[0]);
            Assert.DoesNotContain("button Tutorial", game.Screen());
        }
        using (TestGame game = new TestGame(o => o.platform = RuntimePlatform.Android))
        {
            // A finger held while a text finishes typing is one tap, not one a frame.
            game.ToMenu();
            game.Host.Click("Play");
            game.Host.Wait(3.1f);
            game.Host.Touch(1100f, 650f, 6f);
            Assert.Equal(1, TestGame.Get<int>(TutorialManager.Instance, "step"));
            game.Host.Touch(1100f, 650f, 0.05f);
            Assert.Equal(2, TestGame.Get<int>(TutorialManager.Instance, "step"));
        }
    }

    [Fact]
    public void Job04_WavesComeInChunkOrderAndReusePooledMurkies()
    {
        using (TestGame game = Round())
        {
            // No murky exists in the first 2.5 seconds of the round; by 7.5 seconds exactly three
            // are live, all at negative x.
            game.Host.Wait(2.5f);
            Assert.Null(LiveEnemy());
            game.Host.Wait(5f);
            Enemy[] wave = LiveEnemies();
            Assert.Equal(3, wave.Length);
            Assert.All(wave, e => Assert.True(e.transform.position.x < 0f));

            // After one is shot, the three live murkies are still the same objects as in wave, so
            // the killed one is made available again rather than replaced, and it reappears on the
            // negative-x side; two seconds after the shot, some murky must be at positive x.
            Shoot(game, wave[0]);
            game.Host.Wait(0.5f);
            Assert.Equal(3, LiveEnemies().Length);
            Assert.All(LiveEnemies(), e => Assert.Contains(e, wave));
            Assert.All(LiveEnemies(), e => Assert.True(e.transform.position.x < 0f));
            game.Host.Wait(1.5f);
            Assert.Contains(LiveEnemies(), e => e.transform.position.x > 0f);
        }
    }

    [Fact]
    public void Job05_DashToAStarCollectsIt()
    {
        // Runs once per platform so DashTo covers both the right-click path and the touch path.
        foreach (RuntimePlatform platform in new[] { RuntimePlatform.LinuxPlayer, RuntimePlatform.Android })
        {
            using (TestGame game = Round(platform))
            {
                game.Host.Wait(1.35f);
                // Three dashes into the ground, below the kid's horizon, spend nothing.
                foreach (Vector3 ground in new[] { new Vector3(640f, 100f, 0f), new Vector3(500f, 150f, 0f), new Vector3(780f, 150f, 0f) })
                {
                    DashTo(game, platform, ground);
                }
                // A left click on the planet does not hold back a later right click in the sky.
                game.Host.Left(640f, 150f, 0.05f);
                // The star and the distance are taken after the left click, so the check below
                // measures only the dash.
                Star star = FreeStar();
                Transform kid = TestGame.Find<Player>().transform;
                float distance = Vector3.Distance(kid.position, star.transform.position);
                DashTo(game, platform, ScreenPoint(star));
                game.Host.Wait(0.1f);
                // After 0.1 seconds the kid must be at least 0.3 world units closer, which shows
                // the dash started; a second later the star is no longer free and sits in the
                // moon's collectedStars.
                Assert.True(Vector3.Distance(kid.position, star.transform.position) < distance - 0.3f);
                game.Host.Wait(1f);
                Assert.False(star.IsFree);
                Assert.Contains(star, TestGame.Find<Moon>().collectedStars);
            }
        }
    }

    [Fact]
    public void Job06_ShotStarsKillAMurkyAndCountIt()
    {
        using (TestGame game = Round())
        {
            Moon moon = TestGame.Find<Moon>();
            Collect(game, 2);
            // Polls every 0.5 seconds, for up to 10 seconds, until a murky is live.
            for (int i = 0; i < 20 && LiveEnemy() == null; i++)
            {
                game.Host.Wait(0.5f);
            }
            Enemy enemy = LiveEnemy();
            Star second = moon.collectedStars[1];
            Vector3 p = ScreenPoint(enemy);
            // One left click fires the first collected star, leaving only the second in
            // collectedStars; the kill must count within a second.
            game.Host.Left(p.x, p.y, 0.1f);
            Assert.Equal(new[] { second }, moon.collectedStars);
            game.Host.Wait(1f);
            Assert.Equal(1, Kills());
        }
    }

    [Fact]
    public void Job07_MurkiesWearTheMoonDownAndBreakIt()
    {
        using (TestGame game = Round())
        {
            // A camera without its shake still shows the hits and the explosion.
            Object.Destroy(Camera.main.GetComponent<ShakeShake>());
            Moon moon = TestGame.Find<Moon>();
            GameObject model = TestGame.Get<GameObject>(moon, "moonModel");
            Texture[] textures = TestGame.Get<Texture[]>(moon, "moonTextures");
            Material material = model.GetComponent<Renderer>().material;
            Assert.Same(textures[0], material.mainTexture);
            // Polls once a second, for up to 30 seconds, until the moon's material leaves the
            // first texture; the second texture and the damage particles mark the first stage of
            // wear.
            for (int i = 0; i < 30 && material.mainTexture == textures[0]; i++)
            {
                game.Host.Wait(1f);
            }
            Assert.Same(textures[1], material.mainTexture);
            Assert.True(TestGame.Get<ParticleSystem>(moon, "particleDamageMion").isPlaying);
            // Up to 60 more seconds for GameOver, after which the model is hidden and every part
            // and the halo of the crashed moon are shown.
            for (int i = 0; i < 60 && GameManager.Instance.state != GameState.GameOver; i++)
            {
                game.Host.Wait(1f);
            }
            Assert.Equal(GameState.GameOver, GameManager.Instance.state);
            Assert.False(model.activeSelf);
            Assert.All(TestGame.Find<CrashedMoon>().moonParts, part => Assert.True(part.gameObject.activeSelf));
            Assert.True(TestGame.Find<CrashedMoon>().haloLight.activeSelf);
            Transform kid = TestGame.Find<Player>().transform;
            Vector3 standing = kid.position;
            // A right click in the sky after game over must leave the kid exactly where it stood.
            game.Host.Right(1000f, 600f);
            game.Host.Wait(0.5f);
            Assert.Equal(standing, kid.position);
        }
    }

    [Fact]
    public void Job08_GameOverShowsKillsTimeAndNewBestsAndSendsThem()
    {
        using (TestGame game = Round())
        {
            for (int i = 0; i < 20 && LiveEnemy() == null; i++)
            {
                game.Host.Wait(0.5f);
            }
            Shoot(game, LiveEnemy());
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            // The best time is stored in whole seconds; the 3 to 40 range keeps the minutes at 00,
            // so 7 seconds gives the label 00:07.
            int seconds = PlayerPrefs.GetInt("TimeBestScore");
            Assert.InRange(seconds, 3, 40);
            Assert.Equal(1, PlayerPrefs.GetInt("MinionBestScore"));
            Assert.Equal("1", Label("MinionsKilledCounter").text);
            Assert.Equal("00:" + seconds.ToString("D2"), Label("TimeCounter").text);
            Assert.True(Label("MinionsKilledNewScore").enabled);
            Assert.True(Label("TimeNewScore").enabled);
            // The time leaderboard gets the same seconds times 1000, so 7 seconds is sent as 7000.
            Assert.Equal(1, PlayGamesPlatform.Instance.Scores["YOUR_LEADERBOARD_MINIONS_ID"]);
            Assert.Equal(seconds * 1000, PlayGamesPlatform.Instance.Scores["YOUR_LEADERBOARD_TIME_ID"]);
            Assert.Equal(0.2, PlayGamesPlatform.Instance.AchievementProgress["ACHIEVEMENT_ID_MINIONS_500"], 3);
        }
    }

    [Fact]
    public void Job09_MenuAndTryAgainGoThroughTheAdGate()
    {
        using (TestGame game = Round())
        {
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            game.Host.Click("Menu");
            Assert.Equal(GameState.MainMenu, GameManager.Instance.state);
            // Going to the menu from game over shows no ad.
            Assert.Empty(Advertisement.ShownZones);

            game.Host.Click("Play");
            game.Host.Wait(3.1f);
            // Of the five TryAgain clicks that follow, only the fifth shows an ad. ShownZones
            // stays empty for tries 2 to 5 and holds one entry from try 6 on, the zone named
            // video.
            for (int tries = 2; tries <= 6; tries++)
            {
                game.Host.Click("Pause");
                game.Host.Click("Stop");
                game.Host.Wait(1f);
                game.Host.Click("TryAgain");
                Assert.Equal(GameState.InGame, GameManager.Instance.state);
                Assert.Equal(tries == 6 ? 1 : 0, Advertisement.ShownZones.Count);
                game.Host.Wait(1f);
            }
            Assert.Equal("video", Advertisement.ShownZones[0]);
        }
    }

    [Fact]
    public void Job10_PauseStopsTimeResumeGoesOnStopShowsGameOverAtOnce()
    {
        using (TestGame game = Round())
        {
            // Escape pauses like the Pause button: timeScale is 0 and Time.time stays frozen
            // through a one-second wait.
            game.Host.Key("Escape");
            float time = Time.time;
            game.Host.Wait(1f);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(time, Time.time);
            Assert.Contains("button Resume", game.Screen());
            Assert.DoesNotContain("button Pause", game.Screen());

            // Resume brings timeScale back to 1, lets Time.time move on and swaps the Resume
            // button for Pause.
            game.Host.Click("Resume");
            game.Host.Wait(1f);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Time.time > time);
            Assert.Contains("button Pause", game.Screen());
            Assert.DoesNotContain("button Resume", game.Screen());

            // Stop goes straight to game over; within a second the kills text is more than half
            // visible.
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            game.Host.Wait(1f);
            Assert.Equal(GameState.GameOver, GameManager.Instance.state);
            Assert.Contains("button Menu", game.Screen());
            Assert.True(Label("MinionsKilledText").color.a > 0.5f);
        }
    }

    [Fact]
    public void Job11_MusicAndEffectsOffAreKeptAfterARestart()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            game.Host.Click("Options");
            game.Host.Click("MusicOn");
            game.Host.Click("EffectsOn");
            // Checks twice, before and after a Restart, that both switches are off, that the
            // screen dump holds the music entry and a 0.00 value, and that every audio source is
            // muted; the settings must outlive the restart.
            for (int run = 0; run < 2; run++)
            {
                string screen = game.Screen();
                Assert.Contains("button MusicOff", screen);
                Assert.Contains("button EffectsOff", screen);
                Assert.DoesNotContain("button MusicOn", screen);
                Assert.DoesNotContain("button EffectsOn", screen);
                Assert.Contains("music Music", screen);
                Assert.Contains(" 0.00", screen);
                Assert.Equal(0f, TestGame.Get<AudioSource>(SoundManager.Instance, "musicSource").volume);
                Assert.All(TestGame.Get<AudioSource[]>(SoundManager.Instance, "efxSource"), s => Assert.Equal(0f, s.volume));
                game.Restart();
                game.ToMenu();
                game.Host.Click("Options");
            }
            // Switching music back on restores the music source to volume 1.
            game.Host.Click("MusicOff");
            Assert.Equal(1f, TestGame.Get<AudioSource>(SoundManager.Instance, "musicSource").volume);
            Assert.Contains("button MusicOn", game.Screen());
        }
    }

    [Fact]
    public void Job12_CreditsAndOptionsSwap()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            game.Host.Click("Options");
            Assert.Equal("Options", Camera.main.GetComponent<Animator>().lastTrigger);
            game.Host.Click("Credits");
            string credits = game.Screen();
            // Every credits string, the five named ones and Role_1 to Role_18, must appear in the
            // screen dump as a colon followed by its quoted value.
            foreach (string name in new[] { "MainTeam", "Jam", "Explanation", "Translations", "Web" }.Concat(Enumerable.Range(1, 18).Select(i => "Role_" + i)))
            {
                Assert.Contains(": \"" + typeof(LanguageStrings).GetProperty(name).GetValue(LanguageStrings.Instance) + "\"", credits);
            }
            Assert.Contains("button CreditsBack", game.Screen());
            Assert.DoesNotContain("button MusicOn", game.Screen());
            // CreditsBack returns to the options panel, so MusicOn is back and CreditsBack is
            // gone.
            game.Host.Click("CreditsBack");
            Assert.Contains("button MusicOn", game.Screen());
            Assert.DoesNotContain("button CreditsBack", game.Screen());
        }
    }

    /// <summary>
    /// Starts a round on the given platform with the tutorial skipped. The 3.1-second wait covers
    /// the tree intro, and the assert fails at once if the round did not begin.
    /// </summary>
    private static TestGame Round(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        TestGame game = new TestGame(o => o.platform = platform);
        game.ToMenu().SkipTutorial();
        game.Host.Click("Play");
        game.Host.Wait(3.1f);
        Assert.Equal(GameState.InGame, GameManager.Instance.state);
        return game;
    }

    /// <summary>
    /// Android gets a short touch; every other platform gets a right click at the same screen
    /// point.
    /// </summary>
    private static void DashTo(TestGame game, RuntimePlatform platform, Vector3 p)
    {
        if (platform == RuntimePlatform.Android)
        {
            game.Host.Touch(p.x, p.y, 0.05f);
        }
        else
        {
            game.Host.Right(p.x, p.y);
        }
    }

    /// <summary>
    /// Right-clicks the first free star, then waits 0.6 seconds, until the moon holds the requested
    /// number of stars. It gives up after 30 tries, about 18 seconds, without asserting, so a
    /// shortfall only shows later in the caller.
    /// </summary>
    private static void Collect(TestGame game, int stars)
    {
        Moon moon = TestGame.Find<Moon>();
        for (int i = 0; i < 30 && moon.StarsCollected() < stars; i++)
        {
            Star star = FreeStar();
            if (star != null)
            {
                Vector3 p = ScreenPoint(star);
                game.Host.Right(p.x, p.y);
            }
            game.Host.Wait(0.6f);
        }
    }

    /// <summary>
    /// Repeats 0.1-second waits until the kill count rises. On every tenth pass, the first
    /// included, it collects a star and left-clicks the enemy at its current screen position, which
    /// is read again each time because murkies move. The 100 passes allow up to 10 seconds before
    /// it asserts exactly one new kill.
    /// </summary>
    private static void Shoot(TestGame game, Enemy enemy)
    {
        int kills = Kills();
        for (int i = 0; i < 100 && Kills() == kills; i++)
        {
            if (i % 10 == 0)
            {
                Collect(game, 1);
                Vector3 p = ScreenPoint(enemy);
                game.Host.Left(p.x, p.y, 0.1f);
            }
            game.Host.Wait(0.1f);
        }
        Assert.Equal(kills + 1, Kills());
    }

    private static int Kills()
    {
        // The round's MinionCount score serves as the kill count.
        return ScoreManager.Instance.GetCurrentScoreType(ScoreType.MinionCount);
    }

    private static Text Label(string name)
    {
        return GameObject.Find(name).GetComponent<Text>();
    }

    private static Star FreeStar()
    {
        // The first star still free, or null when none is; callers test for null.
        return Object.FindObjectsOfType<Star>().FirstOrDefault(s => s.IsFree);
    }

    private static Enemy LiveEnemy()
    {
        return LiveEnemies().FirstOrDefault();
    }

    private static Enemy[] LiveEnemies()
    {
        // Every Enemy whose IsAvailable is true; the facts treat these as the live murkies.
        return Object.FindObjectsOfType<Enemy>().Where(e => e.IsAvailable()).ToArray();
    }

    private static Vector3 ScreenPoint(Component c)
    {
        // The main camera projects the world position; the callers pass only x and y on to the
        // host's click and touch calls.
        return Camera.main.WorldToScreenPoint(c.transform.position);
    }
}
