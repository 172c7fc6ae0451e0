/*
 * Keeps a single UI manager that shows and hides interface panels when GameManager changes state.
 * The listener is bound in Awake, and each handled state sets its own group of panels: main menu,
 * options, HUD for play and tutorial, and the game over screen. Stopped and GameOver both open the
 * game over screen, passing true and false respectively. Pause and Resume swap the HUD and pause
 * panel directly, outside state handling, and ShowCredits swaps the options and credits panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    private static UIManager instance = null;
    public static UIManager Instance
    {
        get { return instance; }
    }

    [Header("Interfaces")]
    [SerializeField] private GameObject mainMenuInterface;
    [SerializeField] private GameObject optionsInterface;
    [SerializeField] private GameObject pauseInterface;
    [SerializeField] private Credits credits;
    [SerializeField] private GameObject gameHUD;
    [SerializeField] private GameOverScreen gameOverScreen;


    // Init variables
    void Awake()
    {
        // A duplicate is destroyed before it binds a listener, so only the kept instance reacts to
        // state changes.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;

        // Binds
        GameManager.Instance.onStateChanged.AddListener(GameStateChanged);
    }
    
    void Start()
    {
        Reset();
    }


    // Show and hide UI element based on game state
    public void GameStateChanged(GameState gameState)
    {
        switch (gameState)
        {
            case GameState.MainMenu:
                mainMenuInterface.SetActive(true);
                optionsInterface.SetActive(false);
                gameHUD.SetActive(false);
                pauseInterface.SetActive(false);
                gameOverScreen.Deactivate();
                mainMenuInterface.GetComponent<MainMenu>().AlphaObjects();
                break;
            case GameState.StartingGame:
                // Only the main menu is hidden here; other panels keep whatever state they had.
                mainMenuInterface.GetComponent<MainMenu>().HideMenuM();
                break;
            case GameState.Options:
                optionsInterface.SetActive(true);
                mainMenuInterface.GetComponent<MainMenu>().HideMenuM();
                optionsInterface.GetComponent<Options>().MoveCameraToOptions();
                break;
            case GameState.InGame:
            // Play and tutorial share the same layout: HUD on, menu and pause panel off.
            case GameState.InTutorial:
                mainMenuInterface.SetActive(false);
                gameHUD.SetActive(true);
                pauseInterface.SetActive(false);
                // The game over screen is only deactivated when it is actually showing.
                if (gameOverScreen.gameObject.activeSelf)
                {
                    gameOverScreen.Deactivate();
                }
                break;
            case GameState.Stopped:
                gameHUD.SetActive(false);
                pauseInterface.SetActive(false);
                gameOverScreen.Activate(true);
                break;
            case GameState.GameOver:
                gameHUD.SetActive(false);
                pauseInterface.SetActive(false);
                gameOverScreen.Activate(false);
                break;
        }
    }

    public void Pause()
    {
        gameHUD.SetActive(false);
        pauseInterface.SetActive(true);
    }
    public void Resume()
    {
        // Also hides the main menu, so resuming always leaves just the HUD visible.
        mainMenuInterface.SetActive(false);
        gameHUD.SetActive(true);
        pauseInterface.SetActive(false);
    }

    public void Reset()
    {
    }

    public void ShowCredits(bool show)
    {
        // Showing credits hides the options panel, and hiding credits brings options back.
        if (show)
        {
            optionsInterface.GetComponent<Options>().Hide();
            credits.Activate();
        }
        else
        {
            optionsInterface.GetComponent<Options>().Show();
            credits.Deactivate();
        }
    }
}
