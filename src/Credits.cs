using UnityEngine;
using UnityEngine.UI;

public class Credits : MonoBehaviour
{
    [Header("-- Language Texts --")]
    [SerializeField] private Text mainTeamText;
    [SerializeField] private Text jamText;
    [SerializeField] private Text explanationText;
    [SerializeField] private Text translationsText;
    [SerializeField] private Text[] roleTexts;
    [SerializeField] private Text webText;
    [SerializeField] private Text backText;

    private void Awake()
    {
        mainTeamText.text = LanguageStrings.Instance.MainTeam;
        jamText.text = LanguageStrings.Instance.Jam;
        explanationText.text = LanguageStrings.Instance.Explanation;
        translationsText.text = LanguageStrings.Instance.Translations;
        roleTexts[0].text = LanguageStrings.Instance.Role_1;
        roleTexts[1].text = LanguageStrings.Instance.Role_2;
        roleTexts[2].text = LanguageStrings.Instance.Role_3;
        roleTexts[3].text = LanguageStrings.Instance.Role_4;
        roleTexts[4].text = LanguageStrings.Instance.Role_5;
        roleTexts[5].text = LanguageStrings.Instance.Role_6;
        roleTexts[6].text = LanguageStrings.Instance.Role_7;
        roleTexts[7].text = LanguageStrings.Instance.Role_8;
        roleTexts[8].text = LanguageStrings.Instance.Role_9;
        roleTexts[9].text = LanguageStrings.Instance.Role_10;
        roleTexts[10].text = LanguageStrings.Instance.Role_11;
        roleTexts[11].text = LanguageStrings.Instance.Role_12;
        roleTexts[12].text = LanguageStrings.Instance.Role_13;
        roleTexts[13].text = LanguageStrings.Instance.Role_14;
        roleTexts[14].text = LanguageStrings.Instance.Role_15;
        roleTexts[15].text = LanguageStrings.Instance.Role_16;
        roleTexts[16].text = LanguageStrings.Instance.Role_17;
        roleTexts[17].text = LanguageStrings.Instance.Role_18;
        webText.text = LanguageStrings.Instance.Web;
        backText.text = LanguageStrings.Instance.BackOptions;
    }

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
