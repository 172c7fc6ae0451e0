using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
    [Header("-- Language Texts --")]
    [SerializeField] private Text musicText;
    [SerializeField] private Text soundsText;
    [SerializeField] private Text creditsText;
    [SerializeField] private Text tutorialText;
    [SerializeField] private Text backText;

    private void Awake()
    {
        musicText.text = LanguageStrings.Instance.Music;
        soundsText.text = LanguageStrings.Instance.Sounds;
        creditsText.text = LanguageStrings.Instance.Credits;
        tutorialText.text = LanguageStrings.Instance.ButtonTutorial;
        backText.text = LanguageStrings.Instance.BackOptions;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the "Options" trigger on the main camera's Animator, which moves the camera to the
    /// options view.
    /// </summary>
    public void MoveCameraToOptions()
    {
        Camera.main.GetComponent<Animator>().SetTrigger("Options");
    }
}
