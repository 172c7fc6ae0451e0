/*
 * Runs a 17-step scripted tutorial narrated by an animated tree and a speech box. NextStep first
 * runs PostClickActions for the step being left, then moves on and lets UpdateTutorial block the
 * player, toggle moon shooting or the star generator and start typing text. Once typing ends,
 * PostTextActions sets the tree's mood and waitingClick4nextStep makes LateUpdate wait for a
 * click. Steps without text (6 and 13) instead advance when Check4TutorialStepDone sees 5 stars
 * collected or 5 minions killed. Completion is saved in PlayerPrefs, and going past the last step
 * resets and hides the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TutorialManager : MonoBehaviour {

    public GameObject tutorialUI;
    [HideInInspector]
    public bool forceTutorial;
    public Animator speakingTree, speakingBox;
    public Text tutorialText;
    public GameObject stepStars, stepEnemies;
    [SerializeField] private GenerationConfig starGenerator;

    private static TutorialManager instance = null;
    public static TutorialManager Instance
    {
        get { return instance; }
    }

    bool tutorialDone = false;
    public bool TutorialDone
    {
        get { return tutorialDone || forceTutorial; }
    }
    TutorialState state;


    /// <summary>
    /// Must equal the last case in UpdateTutorial; NextStep resets once step goes past it.
    /// </summary>
    int maxSteps = 17;
    int step = 0;
    string typingText = string.Empty;
    /// <summary>
    /// True only after a text has finished typing with _wait set, and cleared whenever a step
    /// advances or a new text starts.
    /// </summary>
    bool waitingClick4nextStep = false;

    private Player player;
    private Moon moon;

    void Awake()
    {
        // A second manager destroys its own object, so Instance keeps the first.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
    }

    void Start()
    {
        // Reset(0) also schedules Deactivate with no delay, so the tutorial starts hidden until
        // Activate is called.
        Deactivate();
        LoadData();
        Reset(0);
    }

    void LateUpdate()
    {
        if (waitingClick4nextStep)
        {
            if (Cursor.Instance.CheckSingleClick())
                NextStep();
        }
        else
        {
            if (Check4TutorialStepDone())
                NextStep();
        }
    }

    public void Reset(float _wait = 1.5f)
    {
        // Stops any text still typing so it cannot write into the cleared box.
        StopAllCoroutines();
        step = 0;
        starGenerator.Stop();
        starGenerator.SetInitObjectsGenerated(5);
        player.GetComponent<FauxGravityBody>().infinityAtraction = false;
        stepStars.SetActive(false);
        stepEnemies.SetActive(false);
        waitingClick4nextStep = false;
        SetState(TutorialState.Hide);
        // Invoked by name, so renaming Deactivate silently breaks this; Activate cancels the
        // pending call.
        Invoke("Deactivate", _wait);
    }

    void SaveData()
    {
        // Stored as 1 or 0 under the key "TutorialDone"; a missing key reads back as not done.
        PlayerPrefs.SetInt("TutorialDone", tutorialDone == true ? 1 : 0);
    }

    public void LoadData()
    {
        if (PlayerPrefs.HasKey("TutorialDone"))
            tutorialDone = PlayerPrefs.GetInt("TutorialDone") == 1 ? true : false;
        else
            tutorialDone = false;
    }

    public void SetState(TutorialState _newState)
    {
        switch (_newState)
        {
            case TutorialState.Hide:
                tutorialText.text = string.Empty;
                // Hide animations are only triggered when the UI is showing; the text is cleared
                // either way.
                if (tutorialUI.activeSelf)
                {
                    speakingTree.SetTrigger("Hide");
                    speakingBox.SetTrigger("Hide");
                    speakingBox.SetTrigger("Idle");
                    speakingTree.SetTrigger("Breathing");
                }
                break;
            case TutorialState.Angry:
                speakingTree.SetTrigger("Angry");
                speakingBox.SetTrigger("Idle");
                speakingTree.SetTrigger("Breathing");
                break;
            case TutorialState.Idle:
                // About a 30% chance of a flick before returning to idle.
                if (Random.Range(0f, 1f) < 0.3f)
                    speakingTree.SetTrigger("Flick");
                speakingTree.SetTrigger("Idle");
                speakingBox.SetTrigger("Idle");
                speakingTree.SetTrigger("Breathing");
                break;
            case TutorialState.Smiling:
                speakingTree.SetTrigger("Smile");
                speakingBox.SetTrigger("Idle");
                speakingTree.SetTrigger("Breathing");
                break;
            case TutorialState.Speaking:
                speakingTree.SetTrigger("Speaking");
                speakingBox.SetTrigger("Speaking");
                break;
            case TutorialState.Surprise:
                speakingTree.SetTrigger("Surprise");
                speakingBox.SetTrigger("Idle");
                speakingTree.SetTrigger("Breathing");
                break;
        }
        state = _newState;
    }

    public void Activate()
    {
        // Cancels a Deactivate still pending from Reset so a quick restart is not hidden again.
        CancelInvoke("Deactivate");
        gameObject.SetActive(true);
        // An already visible UI replays its enter animations; otherwise it is simply switched on.
        if (tutorialUI.activeSelf)
        {
            speakingTree.SetTrigger("Enter");
            speakingBox.SetTrigger("Enter");
        }
        else
        {
            tutorialUI.SetActive(true);
        }
        // Moves from step 0 to step 1, which starts the first text.
        NextStep();
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
        tutorialUI.SetActive(false);
    }

    public void Flickering()
    {
        float ran = Random.Range(0f, 1f);
        if (ran <= 0.5f)
            speakingTree.SetTrigger("Flick");

    }

    public void NextStep()
    {
        // Runs with the old step number, so leaving step 17 frees the player and notifies
        // GameManager before the step is counted up.
        PostClickActions();
        step++;
        if (step <= maxSteps)
            UpdateTutorial();
        else
            Reset();
    }

    void UpdateTutorial()
    {
        switch (step)
        {
            case 1:
                player.blocked = true;
                moon.EnableShooting = false;
                player.GetComponent<FauxGravityBody>().infinityAtraction = true;
                UpdateText(LanguageStrings.Instance.Tutorial_1);
                UnityEngine.Analytics.Analytics.CustomEvent("StartTutorial");
                break;
            case 2:
                UpdateText(LanguageStrings.Instance.Tutorial_2);
                break;
            case 3:
                UpdateText(LanguageStrings.Instance.Tutorial_3);
                break;
            case 4:
                UpdateText(LanguageStrings.Instance.Tutorial_4);
                break;
            case 5:
                UpdateText(LanguageStrings.Instance.Tutorial_5);
                break;
            // No text here, so no click is awaited and Check4TutorialStepDone ends the step when 5
            // stars are held.
            case 6:
                player.blocked = false;
                break;
            case 7:
                player.blocked = true;
                moon.EnableShooting = false;
                speakingTree.SetTrigger("Enter");
                speakingBox.SetTrigger("Enter");
                UpdateText(LanguageStrings.Instance.Tutorial_6);
                break;
            case 8:
                UpdateText(LanguageStrings.Instance.Tutorial_7);
                break;
            case 9:
                UpdateText(LanguageStrings.Instance.Tutorial_8);
                break;
            case 10:
                UpdateText(LanguageStrings.Instance.Tutorial_9);
                break;
            case 11:
                UpdateText(LanguageStrings.Instance.Tutorial_10);
                break;
            case 12:
                UpdateText(LanguageStrings.Instance.Tutorial_11);
                break;
            // Another gameplay step: shooting and star spawning are on until 5 minions are
            // counted.
            case 13:
                player.blocked = false;
                moon.EnableShooting = true;
                starGenerator.Play();
                break;
            case 14:
                starGenerator.Stop();
                player.blocked = true;
                moon.EnableShooting = false;
                speakingTree.SetTrigger("Enter");
                speakingBox.SetTrigger("Enter");
                UpdateText(LanguageStrings.Instance.Tutorial_12);
                break;
            case 15:
                UpdateText(LanguageStrings.Instance.Tutorial_13);
                break;
            case 16:
                UpdateText(LanguageStrings.Instance.Tutorial_14);
                break;
            case 17:
                UpdateText(LanguageStrings.Instance.Tutorial_15);
                player.GetComponent<FauxGravityBody>().infinityAtraction = false;
                // The tutorial is saved as done on reaching the last text, before the final click.
                tutorialDone = true;
                SaveData();
                UnityEngine.Analytics.Analytics.CustomEvent("EndTutorial");
                break;
        }
    }

    void PostTextActions()
    {
        // Only called after a text finishes, so steps 6 and 13 never reach it.
        switch (step)
        {
            case 5:
                SetState(TutorialState.Idle);
                stepStars.SetActive(true);
                break;
            case 7:
                SetState(TutorialState.Smiling);
                break;
            case 12:
                SetState(TutorialState.Surprise);
                stepEnemies.SetActive(true);
                break;
            case 16:
                SetState(TutorialState.Angry);
                break;
            case 17:
                SetState(TutorialState.Smiling);
                break;
            default:
                SetState(TutorialState.Idle);
                break;
        }
    }

    void PostClickActions()
    {
        switch (step)
        {
            // Leaving steps 5 and 12 hides the tree before the gameplay steps that follow.
            case 5:
            case 12:
                SetState(TutorialState.Hide);
                break;
            case 17:
                player.blocked = false;
                moon.EnableShooting = true;
                GameManager.Instance.TutorialFinished();
                break;
        }
        waitingClick4nextStep = false;
    }

    bool Check4TutorialStepDone()
    {
        switch (step)
        {
            case 6://Capture stars
                // Reads the moon's live star count, which falls again when stars are shot.
                if (moon.collectedStars.Count >= 5)
                    return true;
                else
                    return false;
            case 13://Kill minions
                if (ScoreManager.Instance.GetCurrentScoreType(ScoreType.MinionCount) >= 5)
                    return true;
                else
                    return false;
            default:
                return false;
        }
    }

    void UpdateText(string _string, bool _wait = true)
    {
        typingText = _string;
        tutorialText.text = string.Empty;
        StartCoroutine(TypeText(_wait));
    }

    IEnumerator TypeText(bool _wait)
    {
        // A click during typing does not advance; with this false, LateUpdate only checks gameplay
        // goals, which are false on text steps.
        waitingClick4nextStep = false;
        SetState(TutorialState.Speaking);
        bool skip = false;

        // Each character waits 0.0335 seconds, so a 30-character line types in about one second.
        foreach (char letter in typingText.ToCharArray())
        {
            tutorialText.text += letter;
            if (!skip)
                yield return new WaitForSeconds(0.0335f);
        }

        PostTextActions();
        waitingClick4nextStep = _wait;
    }

    public void ReplayTutorial()
    {
        // Clears and saves the flag before restarting, so the retried game sees the tutorial as
        // not done.
        tutorialDone = false;
        SaveData();
        GameManager.Instance.RetryGame();
    }
}
