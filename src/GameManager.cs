/*
 * Holds the game's state machine as a singleton: SetGameState runs each state's side effects,
 * stores the state and raises onStateChanged. The usual path is Start to GoToMainMenu (MainMenu
 * plus a full level Reset), then PlayGame, the tree intro in StartingGame, IntroductionFinished,
 * then either the tutorial or TutorialFinished, which enters InGame and starts the spawners. The
 * moon's death leads to GameOver, which stops the player, enemies and spawners; RetryGame resets
 * without the intro and goes straight to IntroductionFinished.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Analytics;

/// <summary>
/// Stopped is only set by StopGame, which moves on to GameOver right away.
/// </summary>
public enum GameState
{
    MainMenu,
    Options,
    StartingGame,
    InGame,
    InTutorial,
    GameOver,
    Stopped
};

public class GameManager : MonoBehaviour
{
    #region SingletonAndState info

    public static GameManager Instance => instance;
    public GameState state { get; private set; }

    // Instance allocation
    private static GameManager instance = null;

    #endregion

    #region gameModificators

    // States
    [HideInInspector]
    public OnStateChanged onStateChanged;

    [SerializeField]
    private bool skipIntro;

    [SerializeField]
    private bool skipTutorial;

    /// <summary>
    /// Makes the tutorial run even when TutorialManager reports it done; Start copies it into
    /// TutorialManager.
    /// </summary>
    [SerializeField]
    private bool forceTutorial;

    [SerializeField]
    private bool debugMode;

    [SerializeField]
    private GameObject debugger;
    #endregion

    #region private references

    /// <summary>
    /// Found once in Awake; spawners created later are never reset, started or stopped.
    /// </summary>
    Spawner[] spawners;
    Player player;
    Tree_Intro treeIntro;
    Tree_Powerup treePowerup;
    Moon moon;
    #endregion

    /// <summary>
    /// Set each time IntroductionFinished runs, including retries.
    /// </summary>
    [HideInInspector]
    public float timeOnBeginningGame;
    [HideInInspector]
    public int playedGames;

    #region Awake and Start
    // Use this for initialization
    void Awake()
    {
        // Singleton
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        Application.targetFrameRate = 30;

        // Find objects
        spawners = FindObjectsOfType<Spawner>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
        treeIntro = GameObject.FindGameObjectWithTag("TreeIntro").GetComponent<Tree_Intro>();

        // Moon state changed event
        moon.onStateChanged.AddListener(MoonStateChanged);
    }

    // Use this for initialization
    void Start()
    {
        // The debug object is active only when debugMode is on.
        debugger.SetActive(debugMode);

        // Set option from here
        TutorialManager.Instance.forceTutorial = forceTutorial;

        GoToMainMenu();
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
        // Exit game option
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing in other states.
            switch (state)
            {
                case GameState.MainMenu:
                    ExitGame();
                    break;
                case GameState.InGame:
                    PauseGame();
                    break;
            }
        }
    }

    public void SetGameState(GameState _gameState)
    {
        // States actions
        switch (_gameState)
        {
           case GameState.Options:
                Time.timeScale = 1.0f;
                break;
            case GameState.InGame:
            case GameState.InTutorial:
                // Reset leaves the cursor paused; entering InGame or InTutorial is what unpauses
                // it.
                Cursor.Instance.Pause(false);
                break;
            case GameState.StartingGame:
                break;
            case GameState.GameOver:
                // Restores normal time in case the game was paused when it ended.
                Time.timeScale = 1.0f;

                //Stop player movement
                player.Stop();

                // TUTORIAL RESET
                if (!skipTutorial)
                {
                    if (!TutorialManager.Instance.TutorialDone || forceTutorial)
                    {
                        TutorialManager.Instance.Reset();
                    }
                }

                // Stop enemies shooting
                GameObject[] anyEnemies = GameObject.FindGameObjectsWithTag("Enemy");

                foreach (GameObject anyE in anyEnemies)
                {
                    // Inactive enemies are skipped.
                    if (anyE.activeSelf)
                        anyE.GetComponent<Enemy>().Stop();
                }

                // Stop star generation
                foreach (Spawner spawner in spawners)
                {
                    spawner.StopSpawning();
                }

                break;
        }
        // State is stored after the side effects and before the event, so listeners reading state
        // see the new value.
        state = _gameState;

        // Event
        onStateChanged.Invoke(state);
    }

    #region Game flow
    public void MoonStateChanged(MoonState moonState)
    {
        switch (moonState)
        {
            case MoonState.Dead:
                // The player dies before GameOver, which then calls player.Stop.
                player.Die();

                SetGameState(GameState.GameOver);
                break;
        }
    }

    /// <summary>
    /// With tryAgain true the tree intro is not reset, so a retry does not replay it.
    /// </summary>
    void Reset(bool tryAgain = false)
    {
        Debug.Log("Reseting level");

        // Score
        ScoreManager.Instance.Reset();

        // Reposition the touchScreen
        Cursor.Instance.Reset();

        // Star rain act
        StarRain_Controller.Instance.Reset();

        // Player state 
        player.Reset();

        // Music
        SoundManager.Instance.Reset();

        // Crystal belt zone
        CrystalBelt.Instance.Reset();

        // Intro state
        if (!skipIntro && !tryAgain)
        {
            treeIntro.Reset();
        }

        // Moon state
        moon.Reset();

        // Spawner state
        foreach (Spawner spawner in spawners)
        {
            spawner.Reset();
        }

        // TUTORIAL RESET
        if (!skipTutorial)
        {
            if (!TutorialManager.Instance.TutorialDone || forceTutorial)
            {
                TutorialManager.Instance.Reset();
            }
        }

        // Delete all instantiated objects
        StarRain_Activator.RemoveAll();
        // Spawned objects are cleared after the spawners are reset.
        Crystal.RemoveAll();
        Star.RemoveAll();
        Enemy.RemoveAll();

        // paused cursor
        Cursor.Instance.Pause(true);
    }

    #endregion

    #region GameStates change items and public functions

    // When play is pressed menu, game starts
    public void PlayGame()
    {
        if (!skipIntro)
        {
            treeIntro.StartAnimation();
            SetGameState(GameState.StartingGame);
        }
        else
        {
            // SKIP TREE INTRO
            IntroductionFinished();
        }
    }

    public void IntroductionFinished()
    {
        // TUTORIAL
        if (!skipTutorial)
        {
            if (!TutorialManager.Instance.TutorialDone || forceTutorial)
            {
                TutorialManager.Instance.Activate();

                SetGameState(GameState.InTutorial);
            }
            else
            {
                // SKIP TREE TUTORIAL
                TutorialFinished();
            }
        }
        else
        {
            // SKIP TREE TUTORIAL
            TutorialFinished();
        }
        // Runs after the tutorial or InGame state is entered, so the play timer covers the
        // tutorial too.
        timeOnBeginningGame = Time.time;
        Analytics.CustomEvent("NewGame");
        playedGames++;
    }

    public void TutorialFinished()
    {
        SetGameState(GameState.InGame);

        // Unblock so player can take coins
        player.GetComponent<Player>().Unblock();

        foreach (Spawner spawner in spawners)
        {
            // Inactive spawners are not started.
            if (spawner.gameObject.activeSelf)
                spawner.StartSpawning();
        }
    }

    // Stop Playing
    public void StopGame()
    {
        Analytics.CustomEvent("TerminatedGame");
        // Listeners receive Stopped first and then GameOver.
        SetGameState(GameState.Stopped);
        SetGameState(GameState.GameOver);
    }

    // Resume game
    public void Resume()
    {
        // Marks the current click as already handled by the cursor, so the Resume tap itself is
        // not treated as game input.
        Cursor.Instance.AlreadyProcessedClick();
        Time.timeScale = 1.0f;
        UIManager.Instance.Resume();
        Cursor.Instance.Pause(false);
    }

    public void PauseGame()
    {
        Cursor.Instance.AlreadyProcessedClick();
        Cursor.Instance.Pause(true);
        Analytics.CustomEvent("PausedGame");
        UIManager.Instance.Pause();
        // Time stops last, after the cursor is paused and the pause UI is shown.
        Time.timeScale = 0.0f;
    }

    // Go to main menu allows to say if level has to be reseted
    public void GoToMainMenu(bool resetLevel = true)
    {
        Time.timeScale = 1.0f;
        Analytics.CustomEvent("GoToMenu");
        SetGameState(GameState.MainMenu);

        // With resetLevel false, the scene objects and score are kept as they are.
        if (resetLevel)
            Reset();
    }

    // Exit game from app
    public void ExitGame()
    {
        Analytics.CustomEvent("ExitGame");
        Application.Quit();
    }

    public void GoToOptions()
    {
        Analytics.CustomEvent("GoToOptions");
        SetGameState(GameState.Options);
    }

    public void RetryGame()
    {
        Time.timeScale = 1.0f;
        Analytics.CustomEvent("RetryGame");
        // Goes to tutorial or InGame without passing through MainMenu, and playedGames grows by
        // one.
        Reset(true);
        IntroductionFinished();
    }
    #endregion

    #region Menu functions ( URLs )

    // When clicking on the studio link
    public void ValletroURL()
    {
        // Check language
        SystemLanguage language = Application.systemLanguage;

        // Spanish system language opens the Spanish page; every other language opens the English
        // one.
        switch (language)
        {
            // Versión en castellano
            case SystemLanguage.Spanish:
                {
                    Analytics.CustomEvent("ValletroURLSpanish");
                    Application.OpenURL("http://studio.example/");
                }
                break;

            default:
                Analytics.CustomEvent("ValletroURLDefault");
                Application.OpenURL("http://en.studio.example/");
                break;
        }
    }

    // Donations
    public void DonationsURL()
    {
        Analytics.CustomEvent("DonationButton");
        Application.OpenURL("https://donate.studio.example/");
    }

    // Terms and conditions of the game and application
    public void TermsAndConditionsURL()
    {
        Application.OpenURL("http://studio.example/games/moonkid/privacy_policy.html");
    }

    // Facebook link
    public void FacebookURL()
    {
        Analytics.CustomEvent("ValletroURLFacebook");
        Application.OpenURL("https://facebook.com/examplestudio/");
    }
    #endregion

    /// <summary>
    /// Concrete UnityEvent subclass carrying the new GameState; it is marked Serializable so Unity
    /// can serialize the onStateChanged field.
    /// </summary>
    [System.Serializable]
    public class OnStateChanged : UnityEvent<GameState>
    {
    }

}
