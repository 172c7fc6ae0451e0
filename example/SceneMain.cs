using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "Main" scene. Play happens on the z = 0 plane; the camera sits at z = -6 looking
/// along +z, so the visible area is about x ±6.1 and y ±3.4. The planet is low in the picture, the
/// kid stands on its top and the moon floats above.
/// This file holds the world (managers, planet, kid, moon, cursor, spawners, prefabs, scenery);
/// SceneUi.cs holds the interface and the buttons' handlers.
/// </summary>
internal sealed partial class MainScene
{
    private static readonly Vector3 PlanetCentre = new Vector3(0f, -2.6f, 0f);
    private const float PlanetRadius = 1.6f;
    private const float PlayerRadius = 0.3f;
    private static readonly Vector3 MoonCentre = new Vector3(0f, 1.4f, 0f);

    private readonly bool debug;

    // What the interface's handlers and the inspector references need.
    private GameManager gameManager;
    private SaveManager saveManager;
    private SocialManager socialManager;
    private AdsManager adsManager;
    private SoundManager soundManager;
    private UIManager uiManager;
    private Moon moon;
    private TutorialManager tutorialManager;
    private Debugger debugger;
    private ControlBuyAdds controlBuyAdds;
    private ShareImageCanvas shareImageCanvas;
    private GenerationConfig starGenerator;
    private Light environmentLight;
    private GameObject debuggerObject;
    private GameObject stepStars;
    private GameObject stepEnemies;
    private Star starPrefab;
    private Enemy minionPrefab;
    private Enemy bossPrefab;

    public MainScene(bool debug)
    {
        this.debug = debug;
    }

    public void Build()
    {
        BuildCameraAndLight();
        BuildManagers();
        BuildPrefabs();
        BuildPlanetAndPlayer();
        BuildMoon();
        BuildCursor();
        BuildTreeIntro();
        BuildSpawners();
        BuildScenery();
        BuildDebugger();
        BuildInterface();
        BuildTutorial();
        WireManagers();
    }

    private void BuildCameraAndLight()
    {
        Camera camera = Scenes.MakeCamera("Main Camera", new Vector3(0f, 0f, -6f));
        camera.gameObject.AddComponent<Animator>();
        camera.gameObject.AddComponent<ShakeShake>();

        environmentLight = Scenes.Obj("Directional Light").AddComponent<Light>();
    }

    private void BuildManagers()
    {
        Scenes.Obj("LanguageStrings").AddComponent<LanguageStrings>();

        gameManager = Scenes.Obj("GameManager").AddComponent<GameManager>();
        Scenes.Set(gameManager, "skipIntro", false);
        Scenes.Set(gameManager, "skipTutorial", false);
        Scenes.Set(gameManager, "forceTutorial", false);
        Scenes.Set(gameManager, "debugMode", debug);

        saveManager = Scenes.Obj("SaveManager").AddComponent<SaveManager>();
        saveManager.enableCloudSave = true;

        socialManager = Scenes.Obj("SocialManager").AddComponent<SocialManager>();
        adsManager = Scenes.Obj("AdsManager").AddComponent<AdsManager>();
        Scenes.Obj("ScoreManager").AddComponent<ScoreManager>();

        GameObject sound = Scenes.Obj("SoundManager");
        soundManager = sound.AddComponent<SoundManager>();
        GameObject efx = Scenes.Obj("EfxSources", sound.transform);
        for (int i = 0; i < 6; i++)
        {
            AudioSource source = efx.AddComponent<AudioSource>();
            source.playOnAwake = false;
        }
        Scenes.Set(soundManager, "efxSourcesContainer", efx);
        Scenes.Set(soundManager, "loopingEfxSource", Source("LoopingEfx", sound.transform));
        Scenes.Set(soundManager, "musicSource", Source("Music", sound.transform));
        Scenes.Set(soundManager, "ambienceMusicSource", Source("Ambience", sound.transform));
        Scenes.Set(soundManager, "musics", new AudioClip[]
        {
            Scenes.Clip("Music1", 120f), Scenes.Clip("Music2", 120f), Scenes.Clip("Music3", 120f)
        });
        Scenes.Set(soundManager, "ambient_music", Scenes.Clip("Ambience", 120f));
        Scenes.Set(soundManager, "boss_music", Scenes.Clip("BossMusic", 120f));
        // The volume buttons are set in WireManagers once the interface exists.

        uiManager = Scenes.Obj("UIManager").AddComponent<UIManager>();
    }

    private static AudioSource Source(string name, Transform parent)
    {
        AudioSource source = Scenes.Obj(name, parent).AddComponent<AudioSource>();
        source.loop = true;
        source.playOnAwake = false;
        return source;
    }

    /// <summary>Templates the pool and the debug panel clone.</summary>
    private void BuildPrefabs()
    {
        GameObject star = Engine.CreatePrefab("Star");
        SphereCollider starCollider = star.AddComponent<SphereCollider>();
        starCollider.isTrigger = true;
        starCollider.radius = 0.25f;
        starPrefab = star.AddComponent<Star>();
        Scenes.Set(starPrefab, "speed", 10f);
        Scenes.Set(starPrefab, "hitDistance", 0.4f);

        minionPrefab = EnemyPrefab("MinionT1", 0.3f, 1, 1f, false);
        bossPrefab = EnemyPrefab("Boss", 0.3f, 5, 4f, true);
        bossPrefab.transform.localScale = new Vector3(2f, 2f, 2f);
        Scenes.Set(bossPrefab, "speed", 0.8f);
    }

    private static Enemy EnemyPrefab(string name, float radius, int lives, float damage, bool boss)
    {
        GameObject go = Engine.CreatePrefab(name);
        go.tag = "Enemy";
        SphereCollider collider = go.AddComponent<SphereCollider>();
        collider.isTrigger = true;
        collider.radius = radius;
        Enemy enemy = go.AddComponent<Enemy>();
        Scenes.Set(enemy, "maxLives", lives);
        Scenes.Set(enemy, "speed", 1.5f);
        Scenes.Set(enemy, "attackDistance", 1.2f);
        Scenes.Set(enemy, "damage", damage);
        Scenes.Set(enemy, "shotsPerSecond", 1f);
        Scenes.Set(enemy, "isBoss", boss);
        return enemy;
    }

    private void BuildPlanetAndPlayer()
    {
        GameObject planet = Scenes.Obj("Planet", null, PlanetCentre);
        planet.tag = "Planet";
        Planet planetComponent = planet.AddComponent<Planet>();
        Scenes.Set(planetComponent, "decorations", Scenes.Obj("Decorations", planet.transform).transform);
        PlanetRotation rotation = planet.AddComponent<PlanetRotation>();
        rotation.angle = 0.5f;
        rotation.rotationSpeed = new Vector3(0f, 0f, 1f);
        planet.AddComponent<SphereCollider>().radius = PlanetRadius;

        // Standing on the planet's top.
        GameObject player = Scenes.Obj("Player", null, PlanetCentre + new Vector3(0f, PlanetRadius + PlayerRadius, 0f));
        player.tag = "Player";
        Rigidbody body = player.AddComponent<Rigidbody>();
        body.useGravity = false;
        SphereCollider collider = player.AddComponent<SphereCollider>();
        collider.isTrigger = true;
        collider.radius = PlayerRadius;
        FauxGravityBody gravity = player.AddComponent<FauxGravityBody>();
        Scenes.Set(gravity, "gravity", 10f);
        Scenes.Set(gravity, "attractionRange", 8f);
        gravity.infinityAtraction = false;
        Player kid = player.AddComponent<Player>();
        Scenes.Set(kid, "dashSpeed", 8f);
        Scenes.Set(kid, "maxDashes", 3);
    }

    private void BuildMoon()
    {
        GameObject moonObject = Scenes.Obj("Moon", null, MoonCentre);
        moonObject.tag = "Moon";
        moon = moonObject.AddComponent<Moon>();
        moonObject.AddComponent<Animator>();
        moonObject.AddComponent<SphereCollider>().radius = 0.5f;
        Transform t = moonObject.transform;

        GameObject halo = Scenes.Obj("Halo", t);
        halo.AddComponent<SpriteRenderer>();
        GameObject model = Scenes.Obj("MoonModel", t);
        model.AddComponent<MeshRenderer>();
        ParticleSystem bossHit = Scenes.Obj("ParticleDamageBoss", t).AddComponent<ParticleSystem>();
        ParticleSystem minionHit = Scenes.Obj("ParticleDamageMinion", t).AddComponent<ParticleSystem>();
        CrystalBelt belt = Scenes.Obj("CrystalBelt", t).AddComponent<CrystalBelt>();

        GameObject crashed = Scenes.Obj("CrashedMoon", t);
        CrashedMoon crashedMoon = crashed.AddComponent<CrashedMoon>();
        GameObject haloLight = Scenes.Obj("HaloLight", crashed.transform);
        Light light = haloLight.AddComponent<Light>();
        light.range = 1f;
        light.intensity = 1f;
        Vector3[] partPositions =
        {
            new Vector3(-0.2f, 0.2f, 0f), new Vector3(0.2f, 0.2f, 0f),
            new Vector3(-0.2f, -0.2f, 0f), new Vector3(0.2f, -0.2f, 0f)
        };
        Rigidbody[] parts = new Rigidbody[partPositions.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            GameObject part = Scenes.Obj("MoonPart" + (i + 1), crashed.transform);
            part.transform.localPosition = partPositions[i];
            parts[i] = part.AddComponent<Rigidbody>();
            parts[i].useGravity = false;
            parts[i].drag = 1f;
        }
        crashedMoon.moonModel = model;
        crashedMoon.haloLight = haloLight;
        crashedMoon.haloSprite = halo;
        crashedMoon.environmentLights = new Light[] { environmentLight };
        crashedMoon.moonParts = parts;
        Scenes.Set(crashedMoon, "explosionSound", Scenes.Clip("Explosion", 0.5f));

        Scenes.Set(moon, "kidPosition", Scenes.Obj("KidPosition", t, MoonCentre + new Vector3(0f, -0.6f, 0f)).transform);
        Scenes.Set(moon, "haloSprite", halo.transform);
        Scenes.Set(moon, "runes", Scenes.Obj("Runes", t).transform);
        Scenes.Set(moon, "crashedMoon", crashedMoon);
        Scenes.Set(moon, "crystalBelt", belt);
        Scenes.Set(moon, "moonModel", model);
        Scenes.Set(moon, "moonHitedSounds", new AudioClip[] { Scenes.Clip("MoonHit1", 0.5f), Scenes.Clip("MoonHit2", 0.5f) });
        Scenes.Set(moon, "moonTextures", Scenes.BlankTextures(4));
        Scenes.Set(moon, "moonNormals", Scenes.BlankTextures(3));
        Scenes.Set(moon, "particleDamageBoos", bossHit);
        Scenes.Set(moon, "particleDamageMion", minionHit);
    }

    /// <summary>
    /// The moon's aiming cursor: mouse on desktop, touch on Android (each removes itself on the
    /// other platform). Its trigger sphere, ahead of the moon along the cursor's up axis, is the
    /// sight that notices enemies. It sits on layer 2 (Ignore Raycast), which the cursors' casts
    /// leave out, so the sight never blocks a click.
    /// </summary>
    private void BuildCursor()
    {
        GameObject cursor = Scenes.Obj("Cursor", null, MoonCentre);
        cursor.layer = 2;
        LayerMask everythingButIgnoreRaycast = ~(1 << 2);
        cursor.AddComponent<MouseCursor>().raycastMask = everythingButIgnoreRaycast;
        cursor.AddComponent<TouchCursor>().raycastMask = everythingButIgnoreRaycast;
        SphereCollider sight = cursor.AddComponent<SphereCollider>();
        sight.isTrigger = true;
        sight.center = new Vector3(0f, 3f, 0f);
        sight.radius = 2.5f;
    }

    private void BuildTreeIntro()
    {
        GameObject tree = Scenes.Obj("Tree_Intro", null, PlanetCentre + new Vector3(-1.1f, 1.2f, 0f));
        tree.tag = "TreeIntro";
        tree.AddComponent<Animator>();
        Tree_Intro intro = tree.AddComponent<Tree_Intro>();
        Scenes.Set(intro, "introLength", 3f);
    }

    private void BuildSpawners()
    {
        Scenes.Obj("SpawnableObjectPool").AddComponent<SpawnableObjectPool>();

        // Stars around the planet, two points, both looped for ever.
        starGenerator = MakeSpawner("StarSpawner", false,
            new Vector3(-2.5f, 0.3f, 0f), new Vector3(2.5f, 0.3f, 0f), 1.2f, 0.8f,
            new List<GenerationChunk>
            {
                Chunk(GenerationType.Generable, GenerationPoint.First, 3, 3, 1, starPrefab, true),
                Chunk(GenerationType.Generable, GenerationPoint.Second, 3, 3, 1, starPrefab, true)
            }).GetComponent<GenerationConfig>();

        // Murkies from the left and right edges: a 2 s wait, a wave from each side, the boss on
        // the right once the right wave is gone, then endless waves from the left.
        GenerationChunk boss = Chunk(GenerationType.BossGenerable, GenerationPoint.Second, 1, 1, 1, bossPrefab, false);
        boss.waitForPreviusWave = true;
        MakeSpawner("EnemySpawner", false,
            new Vector3(-5.6f, 1.4f, 0f), new Vector3(5.6f, 1.4f, 0f), 0.2f, 1.5f,
            new List<GenerationChunk>
            {
                new GenerationChunk(GenerationType.WaitForSeconds, GenerationPoint.First, 2, 0, 1, new List<SpawnableObject>(), false, false),
                Chunk(GenerationType.Generable, GenerationPoint.First, 4, 3, 1, minionPrefab, false),
                Chunk(GenerationType.Generable, GenerationPoint.Second, 4, 3, 1, minionPrefab, false),
                boss,
                Chunk(GenerationType.Generable, GenerationPoint.First, 6, 4, 1, minionPrefab, true)
            });

        // The tutorial's own spawners start when the tutorial turns them on.
        stepStars = MakeSpawner("StepStars", true,
            new Vector3(-1.8f, 0.2f, 0f), new Vector3(1.8f, 0.2f, 0f), 1f, 0.6f,
            new List<GenerationChunk>
            {
                Chunk(GenerationType.Generable, GenerationPoint.First, 5, 5, 2, starPrefab, false)
            });
        stepStars.SetActive(false);

        GenerationChunk tutorialMinions = Chunk(GenerationType.Generable, GenerationPoint.First, 5, 3, 1, minionPrefab, false);
        tutorialMinions.generablesPerSecond = 0.5f;
        stepEnemies = MakeSpawner("StepEnemies", true,
            new Vector3(-5.6f, 1.4f, 0f), new Vector3(5.6f, 1.4f, 0f), 0.2f, 1.5f,
            new List<GenerationChunk>
            {
                tutorialMinions,
                // Once per tutorial: after the murkies the loop repeats only this wait.
                new GenerationChunk(GenerationType.WaitForSeconds, GenerationPoint.First, 10, 0, 1, new List<SpawnableObject>(), false, true)
            });
        // Left on, so that GameManager, which collects the active spawners when it wakes, resets
        // it with each new round and a replayed tutorial starts from its murkies again. The
        // tutorial hides it at start, long before its first murky is due.
    }

    private static GenerationChunk Chunk(GenerationType type, GenerationPoint point, int total, int max, int perSecond, SpawnableObject generable, bool infinite)
    {
        return new GenerationChunk(type, point, total, max, perSecond, new List<SpawnableObject> { generable }, false, infinite);
    }

    /// <summary>
    /// A spawner object. GenerationConfig goes on before Spawner so that its Awake (which finds
    /// the Generator) has run when Spawner's OnEnable starts it.
    /// </summary>
    private static GameObject MakeSpawner(string name, bool spawnOnEnable, Vector3 first, Vector3 second, float xMargin, float yMargin, List<GenerationChunk> chunks)
    {
        GameObject go = Scenes.Obj(name);
        GenerationConfig config = go.AddComponent<GenerationConfig>();
        Generator generator = go.GetComponent<Generator>();
        if (generator == null)
        {
            generator = go.AddComponent<Generator>();
        }
        Spawner spawner = go.AddComponent<Spawner>();
        Scenes.Set(spawner, "spawnOnEnable", spawnOnEnable);
        Scenes.Set(config, "chunks", chunks);
        Scenes.Set(generator, "firstGenerationPoint", Scenes.Obj("FirstGenerationPoint", go.transform, first).transform);
        Scenes.Set(generator, "secondGenerationPoint", Scenes.Obj("SecondGenerationPoint", go.transform, second).transform);
        Scenes.Set(generator, "xMarginFromSpawnPoint", xMargin);
        Scenes.Set(generator, "yMarginFromSpawnPoint", yMargin);
        Scenes.Set(generator, "zMarginFromSpawnPoint", 0f);
        return go;
    }

    private void BuildScenery()
    {
        Scenes.Obj("StarRain_Controller").AddComponent<StarRain_Controller>();

        GameObject limits = Scenes.Obj("SceneLimits");
        limits.AddComponent<SceneLimits>();
        Scenes.Obj("LimitTop", limits.transform, new Vector3(0f, 4f, 0f));
        Scenes.Obj("LimitBottom", limits.transform, new Vector3(0f, -4f, 0f));
        Scenes.Obj("LimitLeft", limits.transform, new Vector3(-7f, 0f, 0f));
        Scenes.Obj("LimitRight", limits.transform, new Vector3(7f, 0f, 0f));

        // Gusts in the bottom-left corner, far enough (over 5 units) from the kid not to push it.
        Vector3 windCentre = new Vector3(-5.5f, -3f, 0f);
        Scenes.Obj("WindSimulate", null, windCentre).AddComponent<WindSimulate>();
        Vector3[] leaves = { new Vector3(0.3f, 0.2f, 0f), new Vector3(-0.3f, -0.1f, 0f), new Vector3(0.1f, -0.3f, 0f) };
        for (int i = 0; i < leaves.Length; i++)
        {
            GameObject leaf = Scenes.Obj("Leaf" + (i + 1), null, windCentre + leaves[i]);
            Rigidbody body = leaf.AddComponent<Rigidbody>();
            body.useGravity = false;
            body.drag = 2f;
            leaf.AddComponent<SphereCollider>().radius = 0.1f;
        }
    }

    /// <summary>
    /// The debug panel's object starts off; GameManager turns it on in debug mode, and then it
    /// shows its panel.
    /// </summary>
    private void BuildDebugger()
    {
        Transform starHolder = Scenes.Obj("DebugStars").transform;
        Transform minionHolder = Scenes.Obj("DebugMinions").transform;
        debuggerObject = Scenes.Obj("Debugger", null, new Vector3(-3f, 1.5f, 0f));
        debugger = debuggerObject.AddComponent<Debugger>();
        debugger.starHolder = starHolder;
        debugger.minionT1Holder = minionHolder;
        debugger.star = starPrefab;
        debugger.minionT1 = minionPrefab;
        debuggerObject.SetActive(false);
    }

    private void WireManagers()
    {
        Scenes.Set(gameManager, "debugger", debuggerObject);
    }
}
