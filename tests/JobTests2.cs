/*
 * Drives a simulated game from start to finish through TestGame. Each test clicks buttons,
 * advances time with Host.Wait, and then checks engine objects, PlayerPrefs, written files and the
 * captured log in game.Output and game.Screen(). Private fields are read by name with
 * TestGame.Get. PlayThenStop starts and ends a round, and Lines splits the log. Each test builds
 * its own TestGame in a using block, some with options such as platform, language, debug or a
 * refused sign-in, and some call Restart to check what survives a new start.
 */
using System;
using System.IO;
using System.Linq;
using EasyMobile;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class JobTests2
{
    /// <summary>
    /// Splits captured output into lines and drops a trailing carriage return from each, so
    /// exact-match asserts work with either line ending; a final newline leaves an empty last
    /// element.
    /// </summary>
    private static string[] Lines(string output)
    {
        return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    }

    /// <summary>
    /// Expects the main menu with the tutorial already handled. The 3.5 s wait is the time allowed
    /// before the state must read InGame, and seconds adds play on top (6 gives 9.5 s). Pause then
    /// Stop leave the game in GameOver.
    /// </summary>
    private static void PlayThenStop(TestGame game, float seconds = 0f)
    {
        game.Host.Click("Play");
        game.Host.Wait(3.5f + seconds);
        Assert.Equal(GameState.InGame, GameManager.Instance.state);
        game.Host.Click("Pause");
        game.Host.Click("Stop");
        Assert.Equal(GameState.GameOver, GameManager.Instance.state);
    }

    [Fact]
    public void Job13_MusicAndEffectsPlayback()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            SoundManager sound = SoundManager.Instance;
            // These sources and clip lists are private fields read by name, so renaming them in
            // SoundManager or Moon breaks this test.
            AudioSource music = TestGame.Get<AudioSource>(sound, "musicSource");
            AudioSource ambience = TestGame.Get<AudioSource>(sound, "ambienceMusicSource");
            AudioClip[] musics = TestGame.Get<AudioClip[]>(sound, "musics");
            AudioClip boss = TestGame.Get<AudioClip>(sound, "boss_music");
            AudioSource[] efx = TestGame.Get<GameObject>(sound, "efxSourcesContainer").GetComponents<AudioSource>();
            AudioClip[] hits = TestGame.Get<AudioClip[]>(TestGame.Find<Moon>(), "moonHitedSounds");

            // index is the current track's position in musics, and later track changes are checked
            // relative to it with wrap-around.
            int index = Array.IndexOf(musics, music.clip);
            Assert.True(index >= 0 && music.isPlaying && ambience.isPlaying);
            // The ambience source plays at 0.18 of the music volume, compared to three decimals.
            Assert.Equal(0.18f * music.volume, ambience.volume, 3);
            // Reset moves to the next track with wrap-around: if musics held three clips and index
            // were 2, (2 + 1) % 3 picks musics[0].
            sound.Reset();
            Assert.Same(musics[(index + 1) % musics.Length], music.clip);

            // Two effects played back to back land on the first two effect sources in turn, so
            // both sound at once.
            sound.PlaySingle(hits[0]);
            sound.PlaySingle(hits[1]);
            Assert.Same(hits[0], efx[0].clip);
            Assert.Same(hits[1], efx[1].clip);
            Assert.True(efx[0].isPlaying && efx[1].isPlaying);

            // A null clip with a 2 s fade selects the boss music. At 1 s the old clip is still set
            // and by 2.2 s it has been swapped, so the change happens after the first second.
            sound.ChangeMusicTrack(null, 2f);
            game.Host.Wait(1f);
            Assert.NotSame(boss, music.clip);
            game.Host.Wait(1.2f);
            Assert.Same(boss, music.clip);
            Assert.True(music.isPlaying);
            // Going back to main music takes the track after the one Reset chose, index + 2, and
            // volume is back to 1 once the 4.5 s wait has covered the fade.
            sound.BackToMainMusic(2f);
            game.Host.Wait(4.5f);
            Assert.Same(musics[(index + 2) % musics.Length], music.clip);
            Assert.True(music.isPlaying);
            Assert.Equal(1f, music.volume, 2);

            // Playing an effect with a note sets that source's pitch, and note 12 is asserted to
            // give about 1.4142.
            sound.PlayWithNote(hits[0], 12);
            Assert.Contains(efx, s => s.clip == hits[0] && Math.Abs(s.pitch - 1.4142f) < 0.001f);
            // slowMusic scales the current pitch rather than setting it, and resetTimeOfMusic
            // restores the pitch read here.
            float pitch = music.pitch;
            sound.slowMusic(0.8f);
            Assert.Equal(0.8f * pitch, music.pitch, 4);
            sound.resetTimeOfMusic();
            Assert.Equal(pitch, music.pitch, 4);

            // The boss brings its music, and its death the music from before.
            AudioClip playing = music.clip;
            // Chunk 3 of the enemy spawner's config holds the boss, and a boss instance is taken
            // straight from the pool instead of waiting for the spawner.
            Enemy bossEnemy = (Enemy)SpawnableObjectPool.Instance.GetObjectInstance(GameObject.Find("EnemySpawner").GetComponent<GenerationConfig>().getChunk(3).generables[0]);
            game.Host.Wait(2.5f);
            // The trailing space after the clip name stops a longer name that starts the same way
            // from matching.
            Assert.Contains("music BossMusic ", game.Screen());
            // The test relies on five hits killing the boss, after which the earlier clip is back
            // within the 4.5 s wait.
            for (int i = 0; i < 5; i++)
            {
                bossEnemy.Hit();
            }
            game.Host.Wait(4.5f);
            Assert.Contains("music " + playing.name + " ", game.Screen());

            // With no fade time the change is made at once, at the same volume.
            sound.setMusicVolume(0.5f);
            sound.ChangeMusicTrack(null);
            game.Host.Wait(0.5f);
            Assert.Same(boss, music.clip);
            Assert.Equal(0.5f, music.volume, 2);
        }
    }

    [Fact]
    public void Job14_ResistAchievementUnlockedOnceAfterAMinuteWithoutDamage()
    {
        // Achievements go through Play Games, so the run is set to Android.
        using (TestGame game = new TestGame(o => o.platform = RuntimePlatform.Android))
        {
            game.ToMenu().SkipTutorial();
            game.Host.Click("Play");
            game.Host.Wait(3.5f);
            Assert.Equal(GameState.InGame, GameManager.Instance.state);
            // Immortality keeps the moon undamaged for the whole wait.
            TestGame.Find<Moon>().SetImmortal();
            // At 50 s no progress has been sent. After 75 s it reads 100 and the log holds a
            // single report, so the unlock is not repeated once the minute has passed.
            game.Host.Wait(50f);
            Assert.False(PlayGamesPlatform.Instance.AchievementProgress.ContainsKey("YOUR_ACHIEVEMENT_RESIST_1_ID"));
            game.Host.Wait(25f);
            Assert.Equal(100, PlayGamesPlatform.Instance.AchievementProgress["YOUR_ACHIEVEMENT_RESIST_1_ID"]);
            Assert.Single(Lines(game.Output), l => l.StartsWith("[PlayGames] ReportProgress YOUR_ACHIEVEMENT_RESIST_1_ID"));
        }
    }

    [Fact]
    public void Job15_SignInUisAndRefusalRemembered()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            // A normal start signs in silently, and the two menu buttons open the Play Games
            // screens, logged with no selection.
            Assert.Contains("[PlayGames] silent sign-in: success", Lines(game.Output));
            game.Host.Click("Leaderboards");
            game.Host.Click("Achievements");
            Assert.Contains("[PlayGames] leaderboards UI: (none)", Lines(game.Output));
            Assert.Contains("[PlayGames] achievements UI: (none)", Lines(game.Output));
        }
        using (TestGame game = new TestGame(o => o.signInRefused = true))
        {
            game.ToMenu();
            string[] first = Lines(game.Output);
            // The consent sign-in is only searched for after the silent attempt, which checks the
            // order of the two.
            int silent = Array.IndexOf(first, "[PlayGames] silent sign-in: refused");
            Assert.True(silent >= 0);
            Assert.Contains("[PlayGames] sign-in: refused", first.Skip(silent));
            // The refusal is stored in PlayerPrefs, which outlive Restart.
            Assert.Equal(1, PlayerPrefs.GetInt("SignInRefused"));

            // mark keeps the length of the log so far, so only what the restarted game writes is
            // checked.
            int mark = game.Output.Length;
            game.Restart();
            game.ToMenu();
            string after = game.Output.Substring(mark);
            // With the refusal stored, a new start tries only the silent sign-in and never asks
            // for consent again.
            Assert.Contains("[PlayGames] silent sign-in: refused", after);
            Assert.DoesNotContain("[Log] ...trying consent sign-in", after);
            Assert.DoesNotContain("[PlayGames] sign-in:", after);
            Assert.Equal(1, PlayerPrefs.GetInt("SignInRefused"));
        }
    }

    [Fact]
    public void Job16_CloudSaveRestoresBestsOnANewStart()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu().SkipTutorial();
            // Six extra seconds of play give a time best of at least 5.
            PlayThenStop(game, 6f);
            int best = PlayerPrefs.GetInt("TimeBestScore");
            Assert.True(best >= 5);
            string saved = Directory.GetFiles(Path.Combine(game.Options.dataFolder, "savedgames"), "*.bin").Single();
            // The saved layout is the minion, boss and time bests in that order, each in base-254
            // bytes followed by 255. With best 6 the file is 0,255,0,255,6,255. The (byte) cast
            // only fits while best stays under 254.
            Assert.Equal(new byte[] { 0, 255, 0, 255, (byte)best, 255 }, File.ReadAllBytes(saved));

            // Wiping PlayerPrefs leaves only the cloud save, so the best seen after the restart,
            // in both PlayerPrefs and ScoreManager, must come from it.
            PlayerPrefs.DeleteAll();
            game.Restart();
            game.ToMenu();
            Assert.Equal(best, PlayerPrefs.GetInt("TimeBestScore"));
            Assert.Equal(best, ScoreManager.Instance.GetBestScoreType(ScoreType.Time));
        }
        using (TestGame game = new TestGame(o => o.signInRefused = true))
        {
            // Signed out: the failed open is logged once and the game goes on.
            game.ToMenu();
            game.Host.Click("Options");
            game.Host.Click("SavedGames");
            // When signed out, opening saved games fails, one log line is expected, and the screen
            // still offers Back.
            Assert.Single(Lines(game.Output), l => l.StartsWith("[Log] OnSavedGameOpened: failed"));
            Assert.Contains("button Back", game.Screen());
        }
    }

    [Fact]
    public void Job17_RemoveAdsPromptDeclinedThenBackAfterFourGames()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu().SkipTutorial();
            game.Host.Click("NoAds");
            Assert.Contains("text Message: \"" + LanguageStrings.Instance.MessageBuyAds + "\"", game.Screen());
            // Declining stores the decline and a count of four games before the prompt shows
            // again, and the 3.1 s wait lets it close.
            game.Host.Click("NotBuy");
            game.Host.Wait(3.1f);
            Assert.DoesNotContain("button NotBuy", game.Screen());
            Assert.Equal(1, PlayerPrefs.GetInt("NotShowBuyAds"));
            Assert.Equal(4, PlayerPrefs.GetInt("RemainingGamesToShow"));

            // Each of the four rounds ends back at the menu, and the prompt stays hidden until all
            // four are played.
            for (int i = 0; i < 4; i++)
            {
                Assert.DoesNotContain("button NotBuy", game.Screen());
                PlayThenStop(game);
                game.Host.Click("Menu");
                game.Host.Wait(0.1f);
            }
            Assert.Contains("button NotBuy", game.Screen());

            // Once ads are bought, NoAds opens a link instead of the prompt. Last skips the empty
            // line left by the final newline.
            AdsManager.Instance.PurchasedAdsDeactivation();
            game.Host.Click("NoAds");
            Assert.Equal("[Application] OpenURL https://facebook.com/examplestudio/", Lines(game.Output).Last(l => l.Length > 0));
        }
    }

    [Fact]
    public void Job18_ShareWritesAPngAndHandsItToTheShareSheet()
    {
        using (TestGame game = new TestGame(o => o.platform = RuntimePlatform.Android))
        {
            game.ToMenu().SkipTutorial();
            PlayThenStop(game);
            game.Host.Click("Share");
            game.Host.Wait(0.1f);
            // The screenshot is written as a single PNG in the data folder, and its first eight
            // bytes are compared with the fixed signature.
            string png = Assert.Single(Directory.GetFiles(game.Options.dataFolder, "*.png"));
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(png).Take(8).ToArray());
            // MobileNativeShare.Shared records each share call. One is expected, carrying that
            // file's full path and the localized share message.
            var shared = Assert.Single(MobileNativeShare.Shared);
            Assert.Equal(Path.GetFullPath(png), shared.ImagePath);
            Assert.Equal(LanguageStrings.Instance.ShareMessage, shared.Message);
        }
    }

    [Fact]
    public void Job19_DebugPanelCreatesCountsRemovesAndTogglesImmortality()
    {
        using (TestGame game = new TestGame(o => o.debug = true))
        {
            game.ToMenu();
            game.Host.Click("CreateMinion");
            game.Host.Click("CreateMinion");
            game.Host.Click("CreateStar");
            game.Host.Wait(0.1f);
            Assert.Contains("text MinionCount: \"2\"", game.Screen());
            Assert.Contains("text StarCount: \"1\"", game.Screen());
            game.Host.Click("RemoveMinion");
            game.Host.Click("ResetStars");
            game.Host.Wait(0.1f);
            Assert.Contains("text MinionCount: \"1\"", game.Screen());
            Assert.Contains("text StarCount: \"0\"", game.Screen());

            Moon moon = TestGame.Find<Moon>();
            SpriteRenderer halo = TestGame.Get<Transform>(moon, "haloSprite").GetComponent<SpriteRenderer>();
            float life = TestGame.Get<float>(moon, "currentLife");
            // Immortal toggles. When on, damage is ignored and the halo turns red. When off, 10
            // damage lowers life by exactly 10 and the halo is white again.
            game.Host.Click("Immortal");
            moon.ReceiveDamage(10f);
            Assert.Equal(life, TestGame.Get<float>(moon, "currentLife"));
            Assert.Equal(Color.red, halo.color);
            game.Host.Click("Immortal");
            moon.ReceiveDamage(10f);
            Assert.Equal(life - 10f, TestGame.Get<float>(moon, "currentLife"));
            Assert.Equal(Color.white, halo.color);
        }
    }

    [Fact]
    public void Job20_LinksOpenTheirAddresses()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            // The four link buttons are clicked in this order, and the OpenURL lines are checked
            // in the same order.
            foreach (string button in new[] { "Studio", "Donations", "Terms", "Facebook" })
            {
                game.Host.Click(button);
            }
            string[] opened = Lines(game.Output).Where(l => l.StartsWith("[Application] OpenURL ")).ToArray();
            Assert.Equal(4, opened.Length);
            Assert.Equal("[Application] OpenURL http://en.studio.example/", opened[0]);
            Assert.Equal("[Application] OpenURL https://donate.studio.example/", opened[1]);
            Assert.EndsWith("/privacy_policy.html", opened[2]);
            Assert.Equal("[Application] OpenURL https://facebook.com/examplestudio/", opened[3]);
        }
        // With Spanish as the system language, the studio button opens a different page than in
        // English.
        using (TestGame game = new TestGame(o => o.language = SystemLanguage.Spanish))
        {
            game.ToMenu();
            game.Host.Click("Studio");
            Assert.Contains("[Application] OpenURL http://studio.example/", Lines(game.Output));
        }
    }

    /// <summary>
    /// Each row gives a system language and the texts expected for it. The Dutch row expects the
    /// English texts.
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.Spanish, "Oscuros eliminados", "Volver al menú", "Dime, pequeño", "Jugar", "Equipo Principal", "Puntuaciones")]
    [InlineData(SystemLanguage.Dutch, "Murkies killed", "Return to menu", "Tell me boy", "Play", "Main Team", "Leaderboards")]
    [InlineData(SystemLanguage.Russian, "Враги убиты", "Вернуться к меню", "Скажи мне, мальчик", "Играть", "Основная команда", "рейтинги")]
    public void Job21_TextsInTheSystemLanguageOrEnglish(SystemLanguage language, string killed, string menu, string sentence, string play, string team, string leaderboards)
    {
        using (TestGame game = new TestGame(o => o.language = language))
        {
            // After one second the intro sentence is on screen, before the menu is reached.
            game.Host.Wait(1f);
            Assert.Contains(sentence, game.Screen());
            game.ToMenu().SkipTutorial();
            // Texts are matched as quoted values after a colon, the way game.Screen() lists them.
            Assert.Contains(": \"" + play + "\"", game.Screen());
            Assert.Contains(": \"" + leaderboards + "\"", game.Screen());
            game.Host.Click("Options");
            game.Host.Click("Credits");
            Assert.Contains(": \"" + team + "\"", game.Screen());
            game.Host.Click("CreditsBack");
            game.Host.Click("Back");
            PlayThenStop(game);
            string screen = game.Screen();
            Assert.Contains(": \"" + killed + "\"", screen);
            Assert.Contains(": \"" + menu + "\"", screen);
        }
    }

    [Fact]
    public void Job22_PlanetTurnsAndGustsPushNearbyBodies()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            Transform planet = TestGame.Find<PlanetRotation>().transform;
            // The rotation is captured before any time passes, so the angle check measures one
            // second of turning, which must exceed one degree.
            Quaternion turned = planet.rotation;
            Vector3[] leaves = Enumerable.Range(1, 3).Select(i => GameObject.Find("Leaf" + i).transform.position).ToArray();
            // A body gone before the gust is skipped, and the others are still pushed.
            UnityEngine.Object.Destroy(GameObject.Find("Leaf3"));
            game.Host.Wait(1f);
            Assert.True(Quaternion.Angle(turned, planet.rotation) > 1f);
            // After six seconds in all, each remaining leaf has moved by more than 0.01. Only
            // Leaf1 and Leaf2 are checked, since Leaf3 is gone.
            game.Host.Wait(5f);
            for (int i = 0; i < 2; i++)
            {
                Assert.True(Vector3.Distance(leaves[i], GameObject.Find("Leaf" + (i + 1)).transform.position) > 0.01f);
            }
        }
    }

    [Fact]
    public void Job23_EscapeInTheMainMenuQuits()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            Assert.False(game.Host.Done);
            // Escape in the main menu both sets the quit request and ends the host's run.
            game.Host.Key("Escape");
            Assert.True(Engine.QuitRequested);
            Assert.True(game.Host.Done);
        }
    }

    [Fact]
    public void Job24_MoonHeldByTheTreeIsImmortal()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            Moon moon = TestGame.Find<Moon>();
            float life = TestGame.Get<float>(moon, "currentLife");
            // TreeActivated puts the moon in HoldingByTree, where damage leaves life unchanged.
            // TreeDeactivated returns it to Alive, and damage counts again.
            moon.TreeActivated();
            Assert.Equal(MoonState.HoldingByTree, moon.state);
            moon.ReceiveDamage(10f);
            Assert.Equal(life, TestGame.Get<float>(moon, "currentLife"));
            moon.TreeDeactivated();
            Assert.Equal(MoonState.Alive, moon.state);
            moon.ReceiveDamage(10f);
            Assert.Equal(life - 10f, TestGame.Get<float>(moon, "currentLife"));
        }
    }
}
