/*
 * Drives the running game through a TestGame host to check sound, tutorial, sign-in, text, score,
 * cursor, sharing, player and enemy rules by what they visibly do. Each test starts a fresh host
 * and waits through the logo with ToMenu. Some tests also chain SkipTutorial so that Play enters a
 * round directly. Private state is read through TestGame.Get by field name, so renaming one of
 * those fields makes a test fail at run time with a MissingFieldException instead of failing to
 * compile. Simulated time moves only through Host.Wait, so each wait sets how far fades, spawns,
 * dashes and tutorial steps have gone before the next assertion.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EasyMobile;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RuleTestsB
{
    [Fact]
    public void EffectsReuseTheLastChannelAndNotesWrap()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            SoundManager sound = SoundManager.Instance;
            // efxSource is the array of effect channels. Its length sets how many plays fill every
            // channel before one has to be reused.
            AudioSource[] channels = TestGame.Get<AudioSource[]>(sound, "efxSource");
            AudioClip[] clips = TestGame.Get<AudioClip[]>(sound, "musics");
            // A single play takes channel 0 and leaves channel 1 idle, so channels are filled from
            // the start.
            sound.PlaySingle(clips[0]);
            Assert.True(channels[0].isPlaying);
            Assert.False(channels[1].isPlaying);
            // The loop starts at 1, so together with the play above it puts clips[0] on every
            // channel once.
            for (int i = 1; i < channels.Length; i++)
            {
                sound.PlaySingle(clips[0]);
            }
            // All six play: the last channel is cut off and reused.
            sound.PlaySingle(clips[1]);
            // Every channel but the last keeps clips[0], so the extra play replaced only the last
            // channel.
            Assert.All(channels.Take(channels.Length - 1), c => Assert.Same(clips[0], c.clip));
            Assert.Same(clips[1], channels[channels.Length - 1].clip);

            sound.StopSfx();
            sound.resetIncrementalNote();
            // After the reset, six notes over a range of 3 are expected to leave channel 0 at
            // 2^(-2/24), about 0.944.
            for (int i = 0; i < 6; i++)
            {
                sound.PlayWithNoteAuto(clips[0], 3);
            }
            Assert.Equal(Mathf.Pow(2, -2 / 24f), channels[0].pitch, 3);
            // Stopping first frees the channels, so the seventh note can be read from channel 0.
            sound.StopSfx();
            // The seventh note is 4 % 3 = 1.
            sound.PlayWithNoteAuto(clips[0], 3);
            // 2^(1/24) is about 1.029.
            Assert.Equal(Mathf.Pow(2, 1 / 24f), channels[0].pitch, 3);
        }
    }

    [Fact]
    public void AmbienceFollowsTheMusicVolumeAndSlowMusicKeepsItsBounds()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            SoundManager sound = SoundManager.Instance;
            AudioSource music = TestGame.Get<AudioSource>(sound, "musicSource");
            AudioSource ambience = TestGame.Get<AudioSource>(sound, "ambienceMusicSource");

            // Silencing the music also silences the ambience, and at half music volume the
            // ambience is expected at 0.09, checked to four places.
            sound.setMusicVolume(0f);
            Assert.Equal(0f, ambience.volume);
            sound.setMusicVolume(0.5f);
            Assert.Equal(0.09f, ambience.volume, 4);

            // The original pitches are read before any slowing, so the test can check that
            // slowMusic(1f) restores them exactly after a slow to 0.6.
            float musicPitch = TestGame.Get<float>(sound, "originalMusicPitch");
            float ambiencePitch = TestGame.Get<float>(sound, "originalAmbiencePitch");
            sound.slowMusic(0.6f);
            sound.slowMusic(1f);
            Assert.Equal(musicPitch, music.pitch);
            Assert.Equal(ambiencePitch, ambience.pitch);
        }
    }

    [Fact]
    public void MusicChangesStackAndReturn()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            SoundManager sound = SoundManager.Instance;
            AudioSource music = TestGame.Get<AudioSource>(sound, "musicSource");
            // changeMusicEvent is read as a plain ICollection, so only its count is checked. Each
            // ChangeMusicTrack adds one entry.
            ICollection stack = TestGame.Get<ICollection>(sound, "changeMusicEvent");
            AudioClip boss = TestGame.Get<AudioClip>(sound, "boss_music");
            AudioClip before = music.clip;

            // The same change made twice adds two entries, but the volume check below shows it
            // runs only one fade.
            sound.ChangeMusicTrack(boss, 2);
            sound.ChangeMusicTrack(boss, 2);
            game.Host.Wait(0.5f);
            // One fade only, a step of 1 / 2 s: a restarted fade would have reached 0.
            Assert.Equal(0.5f, music.volume, 3);
            Assert.Equal(2, stack.Count);
            // After 2.5 s more the fade has finished and the boss clip is playing.
            game.Host.Wait(2.5f);
            Assert.Same(boss, music.clip);

            // The first return removes the second boss entry, so the clip stays boss. Only the
            // second return brings back the clip that played before.
            sound.BackToPrevMusic(2);
            game.Host.Wait(2.5f);
            Assert.Single(stack);
            Assert.Same(boss, music.clip);
            sound.BackToPrevMusic(2);
            game.Host.Wait(2.5f);
            Assert.Empty(stack);
            Assert.Same(before, music.clip);
        }
    }

    /// <summary>
    /// Waits in 0.2 s steps, at most 50 times (10 s), for the tutorial to accept a click, then taps
    /// screen point (1100, 650) for 0.05 s. It taps even if the wait ran out.
    /// </summary>
    private static void Tap(TestGame game, TutorialManager tutorial)
    {
        for (int i = 0; i < 50 && !TestGame.Get<bool>(tutorial, "waitingClick4nextStep"); i++)
        {
            game.Host.Wait(0.2f);
        }
        game.Host.Left(1100, 650, 0.05f);
    }

    /// <summary>
    /// Has no bound of its own, so it ends only once the step reaches the target.
    /// </summary>
    private static void TapTo(TestGame game, TutorialManager tutorial, int step)
    {
        while (TestGame.Get<int>(tutorial, "step") < step)
        {
            Tap(game, tutorial);
        }
    }

    [Fact]
    public void TutorialWaitsForTypingAndGoalsAndSavesAtTheLastStep()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            TutorialManager tutorial = TutorialManager.Instance;
            // On a first run, Play starts the tutorial at step 1, and after 3.2 s that step is not
            // yet waiting for a click.
            game.Host.Click("Play");
            game.Host.Wait(3.2f);
            Assert.Equal(1, TestGame.Get<int>(tutorial, "step"));
            Assert.False(TestGame.Get<bool>(tutorial, "waitingClick4nextStep"));
            // A tap made before the step waits is ignored, so the step stays 1.
            game.Host.Left(1100, 650, 0.05f);
            Assert.Equal(1, TestGame.Get<int>(tutorial, "step"));
            Tap(game, tutorial);
            Assert.Equal(2, TestGame.Get<int>(tutorial, "step"));

            // Step 6 waits for stars rather than taps: four collected stars keep it at 6, and the
            // fifth moves it to 7.
            TapTo(game, tutorial, 6);
            game.Host.Wait(3f);
            Moon moon = TestGame.Find<Moon>();
            // Only free, active stars are taken, and the indices below need at least five of them.
            Star[] stars = Object.FindObjectsOfType<Star>().Where(s => s.IsFree && s.gameObject.activeInHierarchy).ToArray();
            for (int i = 0; i < 4; i++)
            {
                moon.CollectStar(stars[i]);
            }
            game.Host.Wait(0.5f);
            Assert.Equal(6, TestGame.Get<int>(tutorial, "step"));
            moon.CollectStar(stars[4]);
            game.Host.Wait(0.1f);
            Assert.Equal(7, TestGame.Get<int>(tutorial, "step"));

            // Step 13 waits for minions the same way: four MinionCount updates keep it at 13, and
            // the fifth moves it to 14.
            TapTo(game, tutorial, 13);
            for (int i = 0; i < 4; i++)
            {
                ScoreManager.Instance.UpdateScore(ScoreType.MinionCount);
            }
            game.Host.Wait(0.5f);
            Assert.Equal(13, TestGame.Get<int>(tutorial, "step"));
            ScoreManager.Instance.UpdateScore(ScoreType.MinionCount);
            game.Host.Wait(0.1f);
            Assert.Equal(14, TestGame.Get<int>(tutorial, "step"));

            // TutorialDone is saved on reaching step 17, not at 16. The state stays InTutorial
            // until one more tap ends the tutorial.
            TapTo(game, tutorial, 16);
            Assert.Equal(0, PlayerPrefs.GetInt("TutorialDone"));
            TapTo(game, tutorial, 17);
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
            Assert.Equal(GameState.InTutorial, GameManager.Instance.state);
            Tap(game, tutorial);
            Assert.Equal(GameState.InGame, GameManager.Instance.state);

            // ReplayTutorial clears the saved flag, puts the game back in InTutorial and restarts
            // at step 1.
            tutorial.ReplayTutorial();
            Assert.Equal(0, PlayerPrefs.GetInt("TutorialDone"));
            Assert.Equal(GameState.InTutorial, GameManager.Instance.state);
            Assert.Equal(1, TestGame.Get<int>(tutorial, "step"));
        }
    }

    [Fact]
    public void AchievementsAskConsentEvenAfterARefusal()
    {
        // The option makes the sign-in answer a refusal, which the host stores as SignInRefused =
        // 1.
        using (TestGame game = new TestGame(o => o.signInRefused = true))
        {
            game.ToMenu();
            Assert.Equal(1, PlayerPrefs.GetInt("SignInRefused"));
            // Counts the sign-in attempts logged so far, so the click below can be checked to add
            // exactly one.
            int asked = game.Lines("[PlayGames] sign-in:");

            // Asked for by the player, so consent is tried even after a refusal.
            game.Host.Click("Achievements");
            Assert.Equal(asked + 1, game.Lines("[PlayGames] sign-in:"));
            // With the answer switched to yes, the next click signs in and clears the stored
            // refusal. The third click then opens the achievements UI, which is logged once.
            PlayGamesPlatform.SignInAnswer = true;
            game.Host.Click("Achievements");
            Assert.Equal(0, PlayerPrefs.GetInt("SignInRefused"));
            game.Host.Click("Achievements");
            Assert.Equal(1, game.Lines("[PlayGames] achievements UI:"));
        }
    }

    [Fact]
    public void TextsFallBackToEnglishButKeepEmptyEntries()
    {
        // With Italian as the system language, Role_5 stays empty instead of taking the English
        // text. ValletroURL falls back to English, and BossesKilled has its Italian text.
        using (TestGame game = new TestGame(o => o.language = SystemLanguage.Italian))
        {
            Assert.Equal("", LanguageStrings.Instance.Role_5);
            Assert.Equal("http://en.gamestudio.example/", LanguageStrings.Instance.ValletroURL);
            Assert.Equal("Boss eliminati", LanguageStrings.Instance.BossesKilled);
        }
    }

    [Fact]
    public void GameOverShowsMinutesOnlyAndSendsProgress()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            // The best score of 1500 drives the minion achievements: 1500 of 5000, 3000 and 500
            // gives 30, 50 and 300 percent, with no cap at 100.
            PlayerPrefs.SetInt("MinionBestScore", 1500);
            // A round without spawners, so nothing ends it early.
            GameManager.Instance.SetGameState(GameState.InGame);
            // Fast-forward about an hour of play with the clock and physics step scaled alike.
            Time.timeScale = 200f;
            Time.fixedDeltaTime = 4f;
            game.Host.Wait(18.6f);
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            // Two boss kills give 4 percent of BOSSES_50 and 66.667 percent of BOSSES_3_IN_RUN,
            // which is two of three.
            ScoreManager.Instance.UpdateScore(ScoreType.BossCount);
            ScoreManager.Instance.UpdateScore(ScoreType.BossCount);
            GameManager.Instance.StopGame();
            game.Host.Wait(1f);

            int seconds = ScoreManager.Instance.GetCurrentScoreType(ScoreType.TimeCount);
            // The range allows for frame timing at the scaled clock. The shown text drops whole
            // hours, so 3720 s shows as 02:00.
            Assert.InRange(seconds, 3600, 3900);
            string shown = string.Format("{0:D2}:{1:D2}", seconds % 3600 / 60, seconds % 60);
            Assert.Equal(shown, TestGame.Get<UnityEngine.UI.Text>(TestGame.Find<GameOverScreen>(), "timeCounterText").text);
            IDictionary<string, double> progress = PlayGamesPlatform.Instance.AchievementProgress;
            Assert.Equal(30, progress["ACHIEVEMENT_ID_MINIONS_5000"], 3);
            Assert.Equal(50, progress["ACHIEVEMENT_ID_MINIONS_3000"], 3);
            Assert.Equal(300, progress["ACHIEVEMENT_ID_MINIONS_500"], 3);
            Assert.Equal(4, progress["ACHIEVEMENT_ID_BOSSES_50"], 3);
            Assert.Equal(66.667, progress["ACHIEVEMENT_ID_BOSSES_3_IN_RUN"], 2);
        }
    }

    [Fact]
    public void CursorListsEnemiesOnSightAndIgnoresHandledOrPausedClicks()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu().SkipTutorial();
            game.Host.Click("Play");
            game.Host.Wait(3.5f);
            Cursor cursor = Cursor.Instance;
            Moon moon = TestGame.Find<Moon>();
            List<Enemy> sight = TestGame.Get<List<Enemy>>(cursor, "enemiesOnSight");
            // The aim is a fixed world position turned into screen pixels by the main camera. A
            // brief hold there and a 5 s wait are expected to bring enemies into sight.
            Vector3 aim = Camera.main.WorldToScreenPoint(new Vector3(-1.5f, 3f, 0f));
            game.Host.Left(aim.x, aim.y, 0.05f);
            game.Host.Wait(5f);
            Assert.NotEmpty(sight);

            // Right-clicking a free star while the cursor is paused collects nothing. After
            // unpausing, the same click leaves three collected stars.
            Star star = Object.FindObjectsOfType<Star>().First(s => s.IsFree && s.gameObject.activeInHierarchy);
            Vector3 point = Camera.main.WorldToScreenPoint(star.transform.position);
            cursor.Pause(true);
            game.Host.Right(point.x, point.y);
            game.Host.Wait(1f);
            Assert.Empty(moon.collectedStars);
            cursor.Pause(false);
            game.Host.Right(point.x, point.y);
            game.Host.Wait(1f);
            Assert.Equal(3, moon.collectedStars.Count);

            // The first frame shoots at the clicked point, the held frames at the enemies on sight.
            game.Host.Left(aim.x, aim.y, 1.5f);
            // Holding fire for 1.5 s uses up the three collected stars and counts three minions.
            Assert.Empty(moon.collectedStars);
            Assert.Equal(3, ScoreManager.Instance.GetCurrentScoreType(ScoreType.MinionCount));
            // The killed are dropped from the sight.
            Assert.Empty(sight);

            // With the button held, AlreadyProcessedClick makes only the next CheckSingleClick
            // return false. The button is released at the end so later frames do not see it held.
            Engine.SetMouseButton(0, true);
            cursor.AlreadyProcessedClick();
            Assert.False(cursor.CheckSingleClick());
            Assert.True(cursor.CheckSingleClick());
            Engine.SetMouseButton(0, false);
        }
    }

    [Fact]
    public void ShareChecksTheApiLevelAndSharesOnceAtATime()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu().SkipTutorial();
            ShareImageCanvas share = TestGame.Find<ShareImageCanvas>();
            // IsAndroid7 reads the API level from the operating-system string: API-24 counts,
            // while API-23 and a non-Android string do not.
            Engine.OperatingSystem = "Android OS 7.0 / API-24 (NRD90M/1234)";
            Assert.True(share.IsAndroid7());
            Engine.OperatingSystem = "Android OS 6.0 / API-23 (MRA58K/1234)";
            Assert.False(share.IsAndroid7());
            Engine.OperatingSystem = "Linux 6.1 64bit";
            Assert.False(share.IsAndroid7());

            game.Host.Click("Play");
            game.Host.Wait(3.5f);
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            // ShowOnScreenshot and HideOnScreenshot are switched in opposite directions by each
            // press.
            GameObject show = TestGame.Get<GameObject>(share, "ShowOnScreenshot");
            GameObject hide = TestGame.Get<GameObject>(share, "HideOnScreenshot");
            game.Host.Click("Share");
            Assert.True(show.activeSelf);
            Assert.False(hide.activeSelf);
            // The button hides with the rest while the picture is taken, so the second press is a call.
            share.ButtonShare();
            Assert.False(show.activeSelf);
            Assert.True(hide.activeSelf);
            // After 0.5 s exactly one share has been made and one PNG has been written to the
            // test's own data folder.
            game.Host.Wait(0.5f);
            Assert.Single(MobileNativeShare.Shared);
            Assert.Single(Directory.GetFiles(game.Options.dataFolder, "*.png"));
        }
    }
    [Fact]
    public void KidHasThreeDashesGetsThemBackFallsBackAndIsBlocked()
    {
        // ToMenu and SkipTutorial are chained in the using line, so the tutorial already counts as
        // done when Play is clicked.
        using (TestGame game = new TestGame().ToMenu().SkipTutorial())
        {
            Player kid = TestGame.Find<Player>();
            FauxGravityBody body = kid.GetComponent<FauxGravityBody>();
            Vector3 ground = kid.transform.position;
            // The star prefab is the first generable of chunk 0 in the star spawner's config, so
            // stars can be placed by hand through the pool.
            SpawnableObject starPrefab = GameObject.Find("StarSpawner").GetComponent<GenerationConfig>().getChunk(0).generables[0];

            // Blocked in the menu: no dash, no star.
            kid.DashToPosition(ground + new Vector3(0f, 1f, 0f));
            game.Host.Wait(0.2f);
            Assert.Equal(ground, kid.transform.position);
            // A star placed on the kid in the menu stays free, so collection is blocked there too.
            Star star = (Star)SpawnableObjectPool.Instance.GetObjectInstance(starPrefab);
            star.transform.position = ground;
            game.Host.Wait(0.1f);
            Assert.True(star.IsFree);

            game.Host.Click("Play");
            game.Host.Wait(3.5f);
            Assert.Equal(GameState.InGame, GameManager.Instance.state);
            // Stars are cleared so that only the three dashes below, 0.15 s apart, are spent
            // before the kid has none left.
            Star.RemoveAll();
            foreach (float x in new[] { -0.8f, 0f, 0.8f })
            {
                kid.DashToPosition(new Vector3(x, kid.transform.position.y + 0.6f, 0f));
                game.Host.Wait(0.15f);
            }
            Assert.False(body.Grounded);
            Assert.True(kid.timeFlying > 0.3f);
            // A fourth dash with none left leaves the kid lower than before it.
            float height = kid.transform.position.y;
            kid.DashToPosition(new Vector3(0f, 3f, 0f));
            game.Host.Wait(0.2f);
            Assert.True(kid.transform.position.y < height);

            // A collected star gives one back.
            star = (Star)SpawnableObjectPool.Instance.GetObjectInstance(starPrefab);
            // A star placed on the kid is collected within 0.05 s, and the next dash rises again.
            star.transform.position = kid.transform.position;
            game.Host.Wait(0.05f);
            Assert.False(star.IsFree);
            height = kid.transform.position.y;
            kid.DashToPosition(new Vector3(0f, 3f, 0f));
            game.Host.Wait(0.1f);
            Assert.True(kid.transform.position.y > height);

            // Pulled back to the planet; landing gives one back.
            for (int i = 0; i < 40 && !body.Grounded; i++)
            {
                game.Host.Wait(0.1f);
            }
            // The loop above waits at most 40 times 0.1 s, which is 4 s, for landing. Landing
            // resets timeFlying to 0, and the next dash lifts the kid more than 0.3 above the
            // start.
            Assert.True(body.Grounded);
            Assert.Equal(0f, kid.timeFlying);
            kid.DashToPosition(ground + new Vector3(0f, 1.5f, 0f));
            game.Host.Wait(0.1f);
            Assert.True(kid.transform.position.y > ground.y + 0.3f);
        }
    }
    [Fact]
    public void BossCountsAsABossAndGameOverStopsMurkiesAndSpawners()
    {
        using (TestGame game = new TestGame().ToMenu().SkipTutorial())
        {
            game.Host.Click("Play");
            // The boss is taken from the pool 6.5 s into the round, as the first generable of the
            // enemy spawner's chunk 3.
            game.Host.Wait(6.5f);
            Enemy boss = (Enemy)SpawnableObjectPool.Instance.GetObjectInstance(GameObject.Find("EnemySpawner").GetComponent<GenerationConfig>().getChunk(3).generables[0]);
            ScoreManager score = ScoreManager.Instance;
            int minions = score.GetCurrentScoreType(ScoreType.MinionCount);
            // Five hits are expected to kill it, counting one boss and no minion.
            for (int i = 0; i < 5; i++)
            {
                boss.Hit();
            }
            Assert.Equal(1, score.GetCurrentScoreType(ScoreType.BossCount));
            Assert.Equal(minions, score.GetCurrentScoreType(ScoreType.MinionCount));

            // After stopping, the available enemies are recorded. They must keep their places and
            // their number for 5 s, so the murkies do not move and the spawners add no more.
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            Enemy[] murkies = Object.FindObjectsOfType<Enemy>().Where(e => e.IsAvailable()).ToArray();
            Vector3[] places = murkies.Select(e => e.transform.position).ToArray();
            Assert.NotEmpty(murkies);
            game.Host.Wait(5f);
            Assert.Equal(places, murkies.Select(e => e.transform.position).ToArray());
            Assert.Equal(murkies.Length, Object.FindObjectsOfType<Enemy>().Count(e => e.IsAvailable()));
        }
    }
}
