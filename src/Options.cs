using UnityEngine;

public class Options : MonoBehaviour
{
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
