/*
 * Builds the "Main" scene's interface under one "Canvas" object: each screen is a child GameObject
 * carrying its script, with labels and buttons wired into that script's fields by Scenes.Set or by
 * public fields. Build calls BuildInterface after the world builders, so gameManager,
 * soundManager, uiManager, socialManager, saveManager, adsManager, moon and debugger are already
 * set when the handlers are made. The handlers are lambdas that read MainScene's fields only when
 * a button is pressed, so controlBuyAdds, shareImageCanvas and tutorialManager can be assigned
 * after the buttons that use them. Every screen except the main menu, and the tutorial interface
 * too, is switched off as it is built. BuildTutorial runs last and relies on the spawner objects
 * that BuildSpawners stored earlier.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Main" scene's interface: menus, options, credits, HUD, pause, game over, the remove-ads
/// prompt, the tutorial's speaking tree and the debug panel. Each button calls what its onClick
/// calls in the editor's scene. Labels that no script sets keep their English editor text.
/// </summary>
internal sealed partial class MainScene
{
    /// <summary>
    /// Parent of every screen built here; BuildInterface sets it before calling any of the other
    /// builders, which all attach to it.
    /// </summary>
    private Transform canvas;
    private GameObject tutorialUI;
    /// <summary>
    /// Filled by BuildOptions and then read back in BuildInterface to give SoundManager its button
    /// arrays, one object in each.
    /// </summary>
    private GameObject musicOn, musicOff, effectsOn, effectsOff;

    private void BuildInterface()
    {
        canvas = Scenes.Obj("Canvas").transform;
        GameObject mainMenu = BuildMainMenu();
        GameObject options = BuildOptions();
        Credits credits = BuildCredits();
        GameObject pause = BuildPause();
        GameObject hud = BuildHud();
        GameOverScreen gameOver = BuildGameOver();
        // controlBuyAdds is assigned only here, after the main menu's NoAds lambda has been
        // created; that works because the lambda reads the field when it is clicked.
        BuildControlBuyAdds();
        BuildDebuggerPanel();

        Scenes.Set(uiManager, "mainMenuInterface", mainMenu);
        Scenes.Set(uiManager, "optionsInterface", options);
        Scenes.Set(uiManager, "credits", credits);
        Scenes.Set(uiManager, "pauseInterface", pause);
        Scenes.Set(uiManager, "gameHUD", hud);
        Scenes.Set(uiManager, "gameOverScreen", gameOver);

        // These run after BuildOptions has filled the four fields; called any earlier, each array
        // would hold a null.
        Scenes.Set(soundManager, "musicButtons", new GameObject[] { musicOn });
        Scenes.Set(soundManager, "musicOffButtons", new GameObject[] { musicOff });
        Scenes.Set(soundManager, "effectsButtons", new GameObject[] { effectsOn });
        Scenes.Set(soundManager, "effectsOffButtons", new GameObject[] { effectsOff });
    }

    private GameObject BuildMainMenu()
    {
        GameObject menu = Scenes.Obj("MainMenu", canvas);
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        Scenes.Set(mainMenu, "fadeTime", 1f);
        Transform t = menu.transform;
        // Buttons whose Text goes into a screen script's field are made with an empty caption,
        // while buttons that are not passed on, such as Options, get a fixed English caption.
        Scenes.Set(mainMenu, "playText", Label(Scenes.MakeButton("Play", t, "", () => gameManager.PlayGame())));
        Scenes.MakeButton("Options", t, "Options", () => gameManager.GoToOptions());
        Scenes.Set(mainMenu, "quitText", Label(Scenes.MakeButton("Exit", t, "", () => gameManager.ExitGame())));
        Scenes.Set(mainMenu, "leaderboardsText", Label(Scenes.MakeButton("Leaderboards", t, "", () => socialManager.ShowLeaderboards())));
        Scenes.Set(mainMenu, "achievementsText", Label(Scenes.MakeButton("Achievements", t, "", () => socialManager.ShowAchievements())));
        // controlBuyAdds is still null at this point; it is set later by BuildControlBuyAdds,
        // before any click can happen.
        Scenes.MakeButton("NoAds", t, "No ads", () => controlBuyAdds.Show());
        Scenes.MakeButton("Studio", t, "Studio", () => gameManager.ValletroURL());
        Scenes.Set(mainMenu, "donationsText", Label(Scenes.MakeButton("Donations", t, "", () => gameManager.DonationsURL())));
        Scenes.MakeButton("Terms", t, "Terms", () => gameManager.TermsAndConditionsURL());
        Scenes.MakeButton("Facebook", t, "Facebook", () => gameManager.FacebookURL());
        return menu;
    }

    private GameObject BuildOptions()
    {
        GameObject options = Scenes.Obj("OptionsMenu", canvas);
        Options optionsScreen = options.AddComponent<Options>();
        Transform t = options.transform;
        Scenes.Set(optionsScreen, "musicText", Scenes.Label("MusicText", t, ""));
        // The button shown while music is on turns it off, and the other way round.
        musicOn = Scenes.MakeButton("MusicOn", t, "Music: on", () => soundManager.setMusicVolume(0f)).gameObject;
        musicOff = Scenes.MakeButton("MusicOff", t, "Music: off", () => soundManager.setMusicVolume(1f)).gameObject;
        Scenes.Set(optionsScreen, "soundsText", Scenes.Label("SoundsText", t, ""));
        // The effects pair follows the same pattern: EffectsOn sets the volume to 0 and EffectsOff
        // sets it to 1.
        effectsOn = Scenes.MakeButton("EffectsOn", t, "Effects: on", () => soundManager.setEffectsVolume(0f)).gameObject;
        effectsOff = Scenes.MakeButton("EffectsOff", t, "Effects: off", () => soundManager.setEffectsVolume(1f)).gameObject;
        Scenes.Set(optionsScreen, "creditsText", Label(Scenes.MakeButton("Credits", t, "", () => uiManager.ShowCredits(true))));
        // The replay leaves the options screen, as its button does in the scene: nothing else hides it.
        Scenes.Set(optionsScreen, "tutorialText", Label(Scenes.MakeButton("Tutorial", t, "", () =>
        {
            optionsScreen.Hide();
            // tutorialManager is assigned in BuildTutorial, which Build calls after
            // BuildInterface.
            tutorialManager.ReplayTutorial();
        })));
        Scenes.MakeButton("SignIn", t, "Sign in", () => socialManager.SignIn(false));
        Scenes.MakeButton("SignOut", t, "Sign out", () => socialManager.SignOut());
        Scenes.MakeButton("SavedGames", t, "Saved games", () => saveManager.ShowSelectSaveGamesUI());
        Scenes.Set(optionsScreen, "backText", Label(Scenes.MakeButton("Back", t, "", () => gameManager.GoToMainMenu(false))));
        options.SetActive(false);
        return options;
    }

    private Credits BuildCredits()
    {
        GameObject screen = Scenes.Obj("CreditsScreen", canvas);
        Credits credits = screen.AddComponent<Credits>();
        Transform t = screen.transform;
        Scenes.Set(credits, "mainTeamText", Scenes.Label("MainTeamText", t, ""));
        Scenes.Set(credits, "jamText", Scenes.Label("JamText", t, ""));
        Scenes.Set(credits, "explanationText", Scenes.Label("ExplanationText", t, ""));
        Scenes.Set(credits, "translationsText", Scenes.Label("TranslationsText", t, ""));
        // The labels are named from i + 1, so index 0 gives "Role1Text" and index 17 gives
        // "Role18Text".
        Text[] roles = new Text[18];
        for (int i = 0; i < roles.Length; i++)
        {
            roles[i] = Scenes.Label("Role" + (i + 1) + "Text", t, "");
        }
        Scenes.Set(credits, "roleTexts", roles);
        Scenes.Set(credits, "webText", Scenes.Label("WebText", t, ""));
        Scenes.Set(credits, "backText", Label(Scenes.MakeButton("CreditsBack", t, "", () => uiManager.ShowCredits(false))));
        screen.SetActive(false);
        return credits;
    }

    private GameObject BuildPause()
    {
        GameObject pause = Scenes.Obj("PauseMenu", canvas);
        Scenes.MakeButton("Resume", pause.transform, "Resume", () => gameManager.Resume());
        Scenes.MakeButton("Stop", pause.transform, "Stop", () => gameManager.StopGame());
        pause.SetActive(false);
        return pause;
    }

    private GameObject BuildHud()
    {
        GameObject hud = Scenes.Obj("GameHUD", canvas);
        Scenes.MakeButton("Pause", hud.transform, "Pause", () => gameManager.PauseGame());
        hud.SetActive(false);
        return hud;
    }

    private GameOverScreen BuildGameOver()
    {
        GameObject screen = Scenes.Obj("GameOverScreen", canvas);
        GameOverScreen gameOver = screen.AddComponent<GameOverScreen>();
        Transform t = screen.transform;

        Image dim = Scenes.Obj("GameOverImage", t).AddComponent<Image>();
        Scenes.Set(gameOver, "gameOverImage", dim);
        Scenes.Set(gameOver, "minionsKilledText", Scenes.Label("MinionsKilledText", t, ""));
        // The counters start with visible placeholder values ("0", "00:00"), while their captions
        // and the new-score labels start empty.
        Scenes.Set(gameOver, "minionsKilledCounterText", Scenes.Label("MinionsKilledCounter", t, "0"));
        Scenes.Set(gameOver, "minionsKilledNewScore", Scenes.Label("MinionsKilledNewScore", t, ""));
        Scenes.Set(gameOver, "timeText", Scenes.Label("TimeText", t, ""));
        Scenes.Set(gameOver, "timeCounterText", Scenes.Label("TimeCounter", t, "00:00"));
        Scenes.Set(gameOver, "timeTextNewScore", Scenes.Label("TimeNewScore", t, ""));
        Scenes.Set(gameOver, "bossesKilledText", Scenes.Label("BossesKilledText", t, ""));
        Scenes.Set(gameOver, "bossesKilledCounterText", Scenes.Label("BossesKilledCounter", t, "0"));
        Scenes.Set(gameOver, "bossesKilledNewScore", Scenes.Label("BossesKilledNewScore", t, ""));

        // Shown only on the shared picture instead of the buttons: a blank placeholder for the title art.
        GameObject show = Scenes.Obj("ShowOnScreenshot", t);
        Scenes.Label("ShareTitle", show.transform, "");
        GameObject hide = Scenes.Obj("HideOnScreenshot", t);
        Transform h = hide.transform;
        // The same two objects are also handed to ShareImageCanvas below, so both scripts act on
        // one shared pair.
        Scenes.Set(gameOver, "ShowOnScreenshot", show);
        Scenes.Set(gameOver, "HideOnScreenshot", hide);

        // The Menu and TryAgain buttons go through AdsManager rather than GameManager.
        Scenes.Set(gameOver, "menuText", Label(Scenes.MakeButton("Menu", h, "", () => adsManager.ShowADThenMenu())));
        Scenes.Set(gameOver, "tryAgainText", Label(Scenes.MakeButton("TryAgain", h, "", () => adsManager.ShowADThenRetry())));
        Scenes.Set(gameOver, "shareText", Label(Scenes.MakeButton("Share", h, "", () => shareImageCanvas.ButtonShare())));
        Scenes.Set(gameOver, "leaderboardsText", Label(Scenes.MakeButton("Leaderboards", h, "", () => socialManager.ShowLeaderboards())));
        Scenes.Set(gameOver, "achievementsText", Label(Scenes.MakeButton("Achievements", h, "", () => socialManager.ShowAchievements())));

        // Made at the scene root, not under the canvas. Its field is assigned here, after the
        // Share lambda that reads it has already been created.
        GameObject share = Scenes.Obj("ShareImageCanvas");
        shareImageCanvas = share.AddComponent<ShareImageCanvas>();
        Scenes.Set(shareImageCanvas, "ShowOnScreenshot", show);
        Scenes.Set(shareImageCanvas, "HideOnScreenshot", hide);

        screen.SetActive(false);
        return gameOver;
    }

    /// <summary>
    /// GetComponentInChildren checks the button's own object and then its children, returning the
    /// first active Text it finds, or null if there is none.
    /// </summary>
    private static Text Label(Button button)
    {
        return button.GetComponentInChildren<Text>();
    }

    /// <summary>The remove-ads prompt; it sets its own texts the first time it is shown.</summary>
    private void BuildControlBuyAdds()
    {
        GameObject prompt = Scenes.Obj("ControlBuyAdds", canvas);
        prompt.AddComponent<Animator>();
        controlBuyAdds = prompt.AddComponent<ControlBuyAdds>();
        Transform t = prompt.transform;
        // The image object is passed to ControlBuyAdds as its protectScreenBuy field.
        GameObject protect = Scenes.Obj("ProtectScreenBuy", t);
        protect.AddComponent<Image>();
        controlBuyAdds.message = Scenes.Label("Message", t, "");
        Button notBuy = Scenes.MakeButton("NotBuy", t, "", () => controlBuyAdds.NotBuy());
        // No purchase code exists, so Buy has no handler.
        Button buy = Scenes.MakeButton("Buy", t, "", null);
        controlBuyAdds.buttonNot = Label(notBuy);
        controlBuyAdds.buttonBuy = Label(buy);
        // The Button components go into private fields through Scenes.Set, while their Texts go
        // into the public buttonNot and buttonBuy fields above.
        Scenes.Set(controlBuyAdds, "notBuy", notBuy);
        Scenes.Set(controlBuyAdds, "buy", buy);
        Scenes.Set(controlBuyAdds, "protectScreenBuy", protect);
        prompt.SetActive(false);
    }

    private void BuildDebuggerPanel()
    {
        GameObject panel = Scenes.Obj("DebuggerUI", canvas);
        Transform t = panel.transform;
        // debugger was set by BuildDebugger, which Build runs before BuildInterface. "MinionT1"
        // and "Star" are the names BuildPrefabs gives the two prefabs.
        Scenes.MakeButton("CreateMinion", t, "+ minion", () => debugger.CreateGenerable("MinionT1"));
        Scenes.MakeButton("CreateStar", t, "+ star", () => debugger.CreateGenerable("Star"));
        Scenes.MakeButton("RemoveMinion", t, "- minion", () => debugger.RemoveGenerable("MinionT1"));
        Scenes.MakeButton("RemoveStar", t, "- star", () => debugger.RemoveGenerable("Star"));
        Scenes.MakeButton("ResetMinions", t, "reset minions", () => debugger.ResetGenerables("MinionT1"));
        Scenes.MakeButton("ResetStars", t, "reset stars", () => debugger.ResetGenerables("Star"));
        Scenes.MakeButton("Immortal", t, "immortal", () => moon.SetImmortal());
        Scenes.MakeButton("DeletePrefs", t, "delete prefs", () => saveManager.DeletePlayerPrefs());
        // The counts are made with the caption "0" and handed to the Debugger through its public
        // fields.
        debugger.minionT1Count = Scenes.Label("MinionCount", t, "0");
        debugger.starCount = Scenes.Label("StarCount", t, "0");
        // Debugger gets the panel, which starts switched off, as does the Debugger object itself
        // in BuildDebugger.
        Scenes.Set(debugger, "debuggerUI", panel);
        panel.SetActive(false);
    }

    /// <summary>
    /// The tutorial: the speaking tree and its text box (hidden until the tutorial starts) and the
    /// manager, which hides its own object at start.
    /// </summary>
    private void BuildTutorial()
    {
        // Kept in a field as well as handed to the manager, so both refer to the same inactive
        // object.
        tutorialUI = Scenes.Obj("TutorialUI", canvas);
        Animator tree = Scenes.Obj("SpeakingTree", tutorialUI.transform).AddComponent<Animator>();
        GameObject box = Scenes.Obj("SpeakingBox", tutorialUI.transform);
        Animator boxAnimator = box.AddComponent<Animator>();
        Text text = Scenes.Label("SpeechText", box.transform, "");
        tutorialUI.SetActive(false);

        // Made at the scene root, outside the canvas, with every reference filled in right after
        // AddComponent.
        tutorialManager = Scenes.Obj("TutorialManager").AddComponent<TutorialManager>();
        tutorialManager.tutorialUI = tutorialUI;
        tutorialManager.speakingTree = tree;
        tutorialManager.speakingBox = boxAnimator;
        tutorialManager.tutorialText = text;
        // Both fields were set by BuildSpawners earlier in Build; stepStars is already switched
        // off, and stepEnemies is left on.
        tutorialManager.stepStars = stepStars;
        tutorialManager.stepEnemies = stepEnemies;
        // starGenerator is the GenerationConfig taken from the "StarSpawner" object, not the
        // spawner GameObject itself.
        Scenes.Set(tutorialManager, "starGenerator", starGenerator);
    }
}
