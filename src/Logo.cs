using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Logo : MonoBehaviour
{
    [SerializeField]
    private Image chargeCircle;
    [SerializeField]
    private Text firstText;
    [SerializeField]
    private Text secondText;
    private float chargeSpeed;
    [SerializeField]
    private float waitingLogoTime = 4.0f;

    // Use this for initialization
    void Start()
    {
        // Launch level loading
        GetComponent<LoadSceneAsync>().StartLoading("Main", true);

        // Set value
        chargeSpeed = 1.0f / waitingLogoTime;
        // Starting at zero keeps the circle empty until the coroutine adds its first step.
        chargeCircle.fillAmount = 0.0f;

        firstText.text = LanguageStrings.Instance.FirstSentence;
        secondText.text = LanguageStrings.Instance.SecondSentence;

        // change first text alpha
        firstText.canvasRenderer.SetAlpha(0.0f);
        // Both texts start invisible; the second one fades in when the first fades out.
        secondText.canvasRenderer.SetAlpha(0.0f);

        // crossfade
        firstText.CrossFadeAlpha(1.0f, 3.0f, true);

        // Start charging circle
        StartCoroutine(UpdateCharge());

        // Text changing time
        Invoke("SecondText", 8.0f * waitingLogoTime / 10.0f);

        // Launch game invoke
        Invoke("EndLogoScreen", waitingLogoTime);
    }

    /// <summary>
    /// Fills the circle over about waitingLogoTime seconds, e.g. 4 s gives 0.25 fill per second.
    /// The loop runs once more after t passes 1, and Lerp clamps that last step to a full circle.
    /// </summary>
    IEnumerator UpdateCharge()
    {
        // Value for the loop
        float t = 0.0f;
        while (t <= 1.0f)
        {
            // Adjusting t with the speed of the charge
            t += Time.deltaTime * chargeSpeed;
            // Set charge value with a smooth increment over time
            chargeCircle.fillAmount = Mathf.Lerp(0.0f, 1.0f, t);
            yield return null;
        }
    }

    private void FirstText()
    {

    }

    void SecondText()
    {
        // Fires at 80% of waitingLogoTime (3.2 s of 4 s) and fades the first text out, and the
        // second in, over half a second.
        firstText.CrossFadeAlpha(0.0f, 0.5f, true);
        secondText.CrossFadeAlpha(1.0f, 0.5f, true);
    }

    void EndLogoScreen()
    {
        // Swaps to the scene that Start began loading under the name "Main".
        LoadSceneAsync.ActivateScene();
    }
}
