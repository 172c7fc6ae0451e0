/*
 * Checks the game's rules one mechanic at a time: moon damage and shooting, score totals and
 * bests, the base-254 save format, ad gating and the buy-ads prompt, chunk-driven spawning, and
 * the object pool. Each test starts a TestGame at the menu, calls the manager or component
 * directly, and reads private fields through TestGame.Get. The spawning tests replace a spawner's
 * chunk list by reflection with SetChunks and build chunks with Chunk, so each runs a chosen
 * sequence instead of the scene's own. Round plays one short game and returns to the menu.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTestsA
{
    [Fact]
    public void MoonLifeBandsAndDamageGates()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            Moon moon = TestGame.Find<Moon>();
            // Textures, normals and the model material are private fields read by name. Index 0 of
            // the textures is what the menu restores.
            Texture[] textures = TestGame.Get<Texture[]>(moon, "moonTextures");
            Texture[] normals = TestGame.Get<Texture[]>(moon, "moonNormals");
            Material material = TestGame.Get<GameObject>(moon, "moonModel").GetComponent<Renderer>().material;
            Transform camera = Camera.main.transform;
            Vector3 rest = camera.localPosition;

            // 40 damage moves to the second texture but keeps the first normal map.
            moon.ReceiveDamage(40);
            Assert.Same(textures[1], material.mainTexture);
            Assert.Same(normals[0], material.GetTexture("_BumpMap"));
            // A hard hit shakes the camera for a moment, then puts it back.
            game.Host.Wait(0.05f);
            Assert.NotEqual(rest, camera.localPosition);
            game.Host.Wait(0.3f);
            Assert.Equal(rest, camera.localPosition);

            // 60 more brings total damage to 100 and the state to Dead without another texture
            // change, and further damage leaves life at 0.
            moon.ReceiveDamage(60);
            Assert.Equal(MoonState.Dead, moon.state);
            Assert.Same(textures[1], material.mainTexture);
            moon.ReceiveDamage(10);
            Assert.Equal(0f, TestGame.Get<float>(moon, "currentLife"));

            // Going back to the menu restores the first texture and clears the bump map.
            game.Host.Click("Menu");
            Assert.Same(textures[0], material.mainTexture);
            Assert.Null(material.GetTexture("_BumpMap"));
        }
    }

    [Fact]
    public void MoonShotIntervalShrinksToHalf()
    {
        using (TestGame game = new TestGame().ToMenu().SkipTutorial())
        {
            game.Host.Click("Play");
            game.Host.Wait(4);
            Assert.Equal(GameState.InGame, GameManager.Instance.state);
            Moon moon = TestGame.Find<Moon>();
            // Star instances come from the pool, using the star spawner's first generable.
            SpawnableObject star = Config("StarSpawner").getChunk(0).generables[0];
            for (int i = 0; i < 6; i++)
            {
                moon.CollectStar((Star)SpawnableObjectPool.Instance.GetObjectInstance(star));
            }
            // Collecting six stars sets the shot interval to 0.5.
            Assert.Equal(0.5f, TestGame.Get<float>(moon, "timeToShootSar"));

            // The second call comes right after the first, inside the interval, and fires nothing.
            // One star is spent (6 to 5), and the interval drops to 0.5 × 0.85 = 0.425.
            moon.TryShootStars(new Vector3(3, 3, 0));
            moon.TryShootStars(new Vector3(3, 3, 0));
            Assert.Equal(5, moon.StarsCollected());
            Assert.Equal(0.425f, TestGame.Get<float>(moon, "timeToShootSar"), 4);
            // Each shot 0.5 s apart multiplies by 0.85: 0.425 → 0.36125 → 0.307063 → 0.261003 →
            // 0.221853. The fifth shot spends the last star and leaves the interval at 0.221853.
            foreach (float interval in new[] { 0.36125f, 0.307063f, 0.261003f, 0.221853f, 0.221853f })
            {
                game.Host.Wait(0.5f);
                moon.TryShootStars(new Vector3(3, 3, 0));
                Assert.Equal(interval, TestGame.Get<float>(moon, "timeToShootSar"), 4);
            }
            Assert.Equal(0, moon.StarsCollected());
        }
    }

    [Fact]
    public void ScoreTotalsNewBestsAndZeroTime()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            ScoreManager score = ScoreManager.Instance;
            // The stored boss best of 5 is higher than this run's 1.
            PlayerPrefs.SetInt("BossBestScore", 5);
            score.UpdateScore(ScoreType.Minion);
            score.UpdateScore(ScoreType.Minion);
            score.UpdateScore(ScoreType.Boss);
            // Total adds the counts: 2 minions + 1 boss = 3.
            Assert.Equal(3, score.GetCurrentScoreType(ScoreType.Total));

            // With no time played, Time is 0. Only Minion beats its stored best and is written
            // back as 2, while the boss best stays 5.
            score.UpdateCounters();
            Assert.Equal(0, score.GetCurrentScoreType(ScoreType.Time));
            Assert.True(score.isNewScore[(int)ScoreType.Minion]);
            Assert.False(score.isNewScore[(int)ScoreType.Boss]);
            Assert.False(score.isNewScore[(int)ScoreType.Total]);
            Assert.Equal(2, PlayerPrefs.GetInt("MinionBestScore"));
            Assert.Equal(5, score.GetBestScoreType(ScoreType.Boss));
        }
    }

    [Fact]
    public void ScoreMergesSavedBests()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            ScoreManager score = ScoreManager.Instance;
            PlayerPrefs.SetInt("MinionBestScore", 7);
            PlayerPrefs.SetInt("BossBestScore", 2);
            PlayerPrefs.SetInt("TimeBestScore", 42);
            // LoadData takes the stored bests, and the Total best is minion plus boss without
            // time: 7 + 2 = 9.
            score.LoadData();
            Assert.Equal(7, score.GetBestScoreType(ScoreType.Minion));
            Assert.Equal(42, score.GetBestScoreType(ScoreType.Time));
            Assert.Equal(9, score.GetBestScoreType(ScoreType.Total));

            // Lower stored values don't lower bests already loaded, so 3 and 10 leave 7 and 42.
            PlayerPrefs.SetInt("MinionBestScore", 3);
            PlayerPrefs.SetInt("TimeBestScore", 10);
            score.LoadData();
            Assert.Equal(7, score.GetBestScoreType(ScoreType.Minion));
            Assert.Equal(42, score.GetBestScoreType(ScoreType.Time));
        }
    }

    [Fact]
    public void SavePacksBase254AndReadsBlobBack()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            SaveManager save = SaveManager.Instance;
            // Values are stored as base-254 digits, most significant first: 254 is 1·254 + 0,
            // 64515 is 253·254 + 253, and 64516 is 254² giving 1,0,0. 255 is never a digit, which
            // leaves it free as a separator.
            Assert.Equal(new byte[] { 253 }, save.IntegerToByArrayParser(253));
            Assert.Equal(new byte[] { 1, 0 }, save.IntegerToByArrayParser(254));
            Assert.Equal(new byte[] { 253, 253 }, save.IntegerToByArrayParser(64515));
            Assert.Equal(new byte[] { 1, 0, 0 }, save.IntegerToByArrayParser(64516));
            foreach (int value in new[] { 253, 254, 64515, 64516 })
            {
                Assert.Equal(value, save.ByteArrayToIntegerParser(save.IntegerToByArrayParser(value).ToList()));
            }
            // Negative input gives null, and null parses back as 0.
            Assert.Null(save.IntegerToByArrayParser(-1));
            Assert.Equal(0, save.ByteArrayToIntegerParser(null));

            // The blob holds the three bests separated by 255: [5], [1,0] = 254, and [2]. These
            // are stored in PlayerPrefs and reach ScoreManager.
            save.OnSavedGameDataRead(SavedGameRequestStatus.Success, new byte[] { 5, 255, 1, 0, 255, 2, 255 });
            Assert.Equal(5, PlayerPrefs.GetInt("MinionBestScore"));
            Assert.Equal(254, PlayerPrefs.GetInt("BossBestScore"));
            Assert.Equal(2, PlayerPrefs.GetInt("TimeBestScore"));
            Assert.Equal(254, ScoreManager.Instance.GetBestScoreType(ScoreType.Boss));

            // A failed read changes nothing and only logs an error.
            save.OnSavedGameDataRead(SavedGameRequestStatus.InternalError, new byte[] { 9, 255 });
            Assert.Equal(5, PlayerPrefs.GetInt("MinionBestScore"));
            Assert.Contains("[Log] OnSAveGAmeDAtaREadError", game.Output);
        }
    }

    [Fact]
    public void AdGates()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            AdsManager ads = AdsManager.Instance;
            // The log count is taken as a baseline, so earlier resets are not counted.
            int resets = game.Lines("[Log] Reseting level");
            ads.PurchasedAdsDeactivation();
            for (int i = 0; i < 6; i++)
            {
                ads.ShowADThenMenu();
            }
            Assert.Empty(Advertisement.ShownZones);
            // Without an ad each call goes straight on to the menu, resetting the level.
            Assert.Equal(resets + 6, game.Lines("[Log] Reseting level"));

            // ResetNoAdsPurchase turns ads back on. Across six calls, a 300 s wait and one more
            // call, two ads are shown in all.
            ads.ResetNoAdsPurchase();
            for (int i = 0; i < 6; i++)
            {
                ads.ShowADThenMenu();
            }
            game.Host.Wait(300);
            ads.ShowADThenMenu();
            Assert.Equal(2, Advertisement.ShownZones.Count);
            resets = game.Lines("[Log] Reseting level");
            // An immediate next call shows no ad and goes straight to a level reset.
            ads.ShowADThenMenu();
            Assert.Equal(2, Advertisement.ShownZones.Count);
            Assert.Equal(resets + 1, game.Lines("[Log] Reseting level"));
        }
    }

    [Fact]
    public void AdNotReadyStillGoesOnToTheMenu()
    {
        using (TestGame game = new TestGame().ToMenu().SkipTutorial())
        {
            for (int i = 0; i < 5; i++)
            {
                AdsManager.Instance.ShowADThenMenu();
            }
            game.Host.Click("Play");
            game.Host.Wait(4);
            game.Host.Click("Pause");
            game.Host.Click("Stop");
            // With Advertisement.Ready false, Stop then Menu still reaches the main menu with no
            // ad shown.
            Advertisement.Ready = false;
            game.Host.Click("Menu");
            Assert.Empty(Advertisement.ShownZones);
            Assert.Equal(GameState.MainMenu, GameManager.Instance.state);
        }
    }

    [Fact]
    public void ClickedAdCooldownRebuiltAfterRestart()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            // A fresh start has no clicked-ad cooldown.
            Assert.Equal(0, AdsManager.Instance.RemainingSecondsToAllowClickedAd);

            game.Restart();
            // The exit time is stored as a DateTime.ToBinary string. 450 s remaining at an exit
            // 100 s ago is rebuilt on start to between 340 and 345. An exit 1000 s ago gives 0
            // rather than a negative value.
            PlayerPrefs.SetInt("RemainingSecondsToAllowClickedAd", 450);
            PlayerPrefs.SetString("SysTimeOnExit", System.DateTime.Now.AddSeconds(-100).ToBinary().ToString());
            game.ToMenu();
            Assert.InRange(AdsManager.Instance.RemainingSecondsToAllowClickedAd, 340, 345);

            game.Restart();
            PlayerPrefs.SetString("SysTimeOnExit", System.DateTime.Now.AddSeconds(-1000).ToBinary().ToString());
            game.ToMenu();
            Assert.Equal(0, AdsManager.Instance.RemainingSecondsToAllowClickedAd);
        }
    }

    [Fact]
    public void BuyAdsPromptCountdownDoublingAndDeclines()
    {
        using (TestGame game = new TestGame().ToMenu().SkipTutorial())
        {
            game.Host.Click("NoAds");
            ControlBuyAdds prompt = TestGame.Find<ControlBuyAdds>();
            // The prompt's counter starts at 4, and each Round takes one away.
            Assert.Equal(4, TestGame.Get<int>(prompt, "remainingGamesToShow"));
            game.Host.Click("NotBuy");
            Round(game);
            Assert.Equal(3, TestGame.Get<int>(prompt, "remainingGamesToShow"));
            Round(game);
            Round(game);
            Assert.False(prompt.gameObject.activeSelf);
            // The fourth round brings the prompt back with the counter doubled to 8, and declining
            // then reopening doubles it again to 16.
            Round(game);
            Assert.True(prompt.gameObject.activeSelf);
            Assert.Equal(8, TestGame.Get<int>(prompt, "remainingGamesToShow"));
            game.Host.Click("NotBuy");
            game.Host.Click("NoAds");
            Assert.Equal(16, TestGame.Get<int>(prompt, "remainingGamesToShow"));
            game.Host.Click("NotBuy");

            game.Restart();
            game.ToMenu();
            game.Host.Click("NoAds");
            prompt = TestGame.Find<ControlBuyAdds>();
            game.Host.Click("NotBuy");
            // After the restart, NotShowBuyAds reads 4, equal to the four declines so far. Four
            // rounds then take the counter to 0 with the prompt still hidden.
            Assert.Equal(4, PlayerPrefs.GetInt("NotShowBuyAds"));
            for (int i = 0; i < 4; i++)
            {
                Round(game);
            }
            Assert.Equal(0, TestGame.Get<int>(prompt, "remainingGamesToShow"));
            Assert.False(prompt.gameObject.activeSelf);
        }
    }

    [Fact]
    public void GenerablesCycleInOrderUnderTheCap()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            GenerationConfig config = Config("StarSpawner");
            SpawnableObject star = config.getChunk(0).generables[0];
            SpawnableObject minion = Config("EnemySpawner").getChunk(1).generables[0];
            Transform first = Point(config, GenerationPoint.First);
            Transform second = Point(config, GenerationPoint.Second);

            // One chunk of 4 with a cap of 10 alternates its generables in list order: star,
            // minion, star, minion.
            SetChunks(config, Chunk(GenerationType.Generable, GenerationPoint.First, 4, 10, star, minion));
            config.Play();
            game.Host.Wait(0.2f);
            Assert.Equal(new[] { "Star", "MinionT1", "Star", "MinionT1" }, Enumerable.Range(0, 4).Select(i => first.GetChild(i).name));

            config.Reset();
            // This chunk has 5 in total with at most 2 alive. Removing one lets a third spawn,
            // keeping two, and generatedObjectsThisChunk reads 3.
            SetChunks(config, Chunk(GenerationType.Generable, GenerationPoint.Second, 5, 2, star));
            config.Play();
            game.Host.Wait(0.5f);
            Assert.Equal(2, second.childCount);
            second.GetChild(0).GetComponent<SpawnableObject>().Remove();
            game.Host.Wait(0.5f);
            Assert.Equal(2, second.childCount);
            Assert.Equal(3, TestGame.Get<int>(config, "generatedObjectsThisChunk"));
        }
    }

    [Fact]
    public void WaitChunkThenOnlyInfiniteChunksRepeat()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            GenerationConfig config = Config("StarSpawner");
            SpawnableObject star = config.getChunk(0).generables[0];
            Transform first = Point(config, GenerationPoint.First);
            Transform second = Point(config, GenerationPoint.Second);
            GenerationChunk repeated = Chunk(GenerationType.Generable, GenerationPoint.Second, 1, 10, star);
            repeated.infinite = true;

            // Chunks run in order: one star at First, a 2 s wait, then an infinite chunk at
            // Second. At 1.5 s only the first has run, and by 3.5 s the wait is over and the
            // infinite chunk keeps spawning.
            SetChunks(config, Chunk(GenerationType.Generable, GenerationPoint.First, 1, 10, star), Chunk(GenerationType.WaitForSeconds, GenerationPoint.First, 2, 0), repeated);
            config.Play();
            game.Host.Wait(1.5f);
            Assert.Equal(1, first.childCount);
            Assert.Equal(0, second.childCount);
            game.Host.Wait(2f);
            Assert.Equal(1, first.childCount);
            Assert.True(second.childCount > 1);

            // After a Reset each infinite chunk is recorded once again.
            config.Reset();
            config.Play();
            game.Host.Wait(3.5f);
            // After the Reset and a second run, infinityChunks holds index 2 just once.
            Assert.Equal(new List<int> { 2 }, TestGame.Get<List<int>>(config, "infinityChunks"));

            // Without infinite chunks the spawning ends after the last one.
            config.Reset();
            SetChunks(config, Chunk(GenerationType.Generable, GenerationPoint.First, 2, 10, star));
            config.Play();
            game.Host.Wait(1f);
            Assert.Equal(2, first.childCount);
        }
    }

    [Fact]
    public void PreviousWaveLimitAtEachPoint()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            GenerationConfig config = Config("StarSpawner");
            SpawnableObject star = config.getChunk(0).generables[0];
            Transform first = Point(config, GenerationPoint.First);
            Transform second = Point(config, GenerationPoint.Second);
            GenerationChunk afterFirst = Chunk(GenerationType.Generable, GenerationPoint.First, 1, 10, star);
            GenerationChunk afterSecond = Chunk(GenerationType.Generable, GenerationPoint.Second, 1, 10, star);
            afterFirst.waitForPreviusWave = afterSecond.waitForPreviusWave = true;

            SetChunks(config, Chunk(GenerationType.Generable, GenerationPoint.First, 5, 10, star), afterFirst, Chunk(GenerationType.Generable, GenerationPoint.Second, 1, 10, star), afterSecond);
            config.Play();
            game.Host.Wait(0.5f);
            // generatorIndex 1 means the spawner waits on afterFirst while First is full with 5.
            // Removing one lets afterFirst add a star back up to 5, then the Second chunk spawns
            // and afterSecond waits at index 3.
            Assert.Equal(5, first.childCount);
            Assert.Equal(1, TestGame.Get<int>(config, "generatorIndex"));
            first.GetChild(0).GetComponent<SpawnableObject>().Remove();
            game.Host.Wait(0.5f);
            Assert.Equal(5, first.childCount);
            Assert.Equal(1, second.childCount);
            Assert.Equal(3, TestGame.Get<int>(config, "generatorIndex"));
            // Removing the star at Second lets afterSecond replace it.
            second.GetChild(0).GetComponent<SpawnableObject>().Remove();
            game.Host.Wait(0.1f);
            Assert.Equal(1, second.childCount);
        }
    }

    [Fact]
    public void BossSpawnsOnTheExactPoint()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            GenerationConfig config = Config("StarSpawner");
            SpawnableObject star = config.getChunk(0).generables[0];
            Generator generator = config.GetComponent<Generator>();
            Transform second = Point(config, GenerationPoint.Second);
            Transform first = Point(config, GenerationPoint.First);

            // A boss generable is placed exactly on its point. A normal one gets a nonzero random
            // offset within 1.2 in x and 0.8 in y.
            generator.Generate(star, GenerationPoint.Second, GenerationType.BossGenerable);
            Assert.Equal(second.position, second.GetChild(0).position);
            generator.Generate(star, GenerationPoint.First, GenerationType.Generable);
            Vector3 offset = first.GetChild(0).position - first.position;
            Assert.NotEqual(Vector3.zero, offset);
            Assert.InRange(Mathf.Abs(offset.x), 0f, 1.2f);
            Assert.InRange(Mathf.Abs(offset.y), 0f, 0.8f);
        }
    }

    [Fact]
    public void PoolReusesOldestAndGrowsItsBuffer()
    {
        using (TestGame game = new TestGame().ToMenu())
        {
            SpawnableObjectPool pool = SpawnableObjectPool.Instance;
            SpawnableObject star = Config("StarSpawner").getChunk(0).generables[0];
            // 22 instances are made and then removed. The pool keeps the first 10 and the last
            // one, made[21], while 10 to 20 are destroyed (== null uses Unity's destroyed-object
            // check) and bufferAmount becomes 15 with a log line.
            List<SpawnableObject> made = Enumerable.Range(0, 22).Select(i => pool.GetObjectInstance(star)).ToList();
            made.ForEach(s => s.Remove());
            game.Host.Wait(0.1f);
            List<SpawnableObject> pooled = TestGame.Get<Dictionary<string, List<SpawnableObject>>>(pool, "pooledObjects")["Star"];
            Assert.Equal(made.Take(10).Concat(made.Skip(21)), pooled);
            Assert.True(made[10] == null);
            Assert.True(made[20] == null);
            Assert.Equal(15, pool.bufferAmount);
            Assert.Contains("[Log] Auto-adjusted pool's buffer amount to: (15) elements to avoid over memory usage.", game.Output);

            // Reuse starts from the oldest pooled instance and reactivates it.
            Assert.Same(made[0], pool.GetObjectInstance(star));
            Assert.Same(made[1], pool.GetObjectInstance(star));
            Assert.True(made[1].gameObject.activeSelf);
        }
    }

    private static GenerationConfig Config(string spawner)
    {
        // Finds the spawner object by name in the loaded scene.
        return GameObject.Find(spawner).GetComponent<GenerationConfig>();
    }

    private static Transform Point(GenerationConfig config, GenerationPoint point)
    {
        return config.GetComponent<Generator>().GetGenerationPoint(point);
    }

    private static void SetChunks(GenerationConfig config, params GenerationChunk[] chunks)
    {
        // chunks is private, so it is replaced by reflection with a new list built from the array.
        // Tests call Reset or Play after it.
        typeof(GenerationConfig).GetField("chunks", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(config, chunks.ToList());
    }

    private static GenerationChunk Chunk(GenerationType type, GenerationPoint point, int total, int max, params SpawnableObject[] generables)
    {
        // Builds a chunk of total objects with at most max alive at once, as the tests above show.
        // The other arguments stay at 0 and false, and tests set infinite and waitForPreviusWave
        // on the result.
        return new GenerationChunk(type, point, total, max, 0, generables.ToList(), false, false);
    }

    /// <summary>
    /// Plays one short game and goes back to the menu: PlayThenStop's steps with no extra time,
    /// plus the Menu click.
    /// </summary>
    private static void Round(TestGame game)
    {
        game.Host.Click("Play");
        game.Host.Wait(3.5f);
        Assert.Equal(GameState.InGame, GameManager.Instance.state);
        game.Host.Click("Pause");
        game.Host.Click("Stop");
        game.Host.Click("Menu");
    }
}
