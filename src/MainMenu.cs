using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private float fadeTime = 1f;
    [Header("-- Language Texts --")]
    [SerializeField] private Text playText;
    [SerializeField] private Text quitText;
    [SerializeField] private Text leaderboardsText;
    [SerializeField] private Text achievementsText;
    [SerializeField] private Text donationsText;

    private void Awake()
    {
        playText.text = LanguageStrings.Instance.Play;
        quitText.text = LanguageStrings.Instance.Quit;
        leaderboardsText.text = LanguageStrings.Instance.Leaderboards;
        achievementsText.text = LanguageStrings.Instance.Achievements;
        donationsText.text = LanguageStrings.Instance.Donations;
    }

    /// <summary>
    /// Shows the menu's children and fades their graphics in from transparent over fadeTime
    /// seconds of unscaled time.
    /// </summary>
    public void AlphaObjects()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
            foreach (Graphic graphic in child.GetComponentsInChildren<Graphic>())
            {
                graphic.canvasRenderer.SetAlpha(0f);
                graphic.CrossFadeAlpha(1f, fadeTime, true);
            }
        }
    }

    public void HideMenuM()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
