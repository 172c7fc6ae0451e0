/*
 * Keeps one StarRain_Controller as the shared Instance and lets callers remove the spawnable
 * objects parented beneath it.
 */
using UnityEngine;

public class StarRain_Controller : MonoBehaviour
{
    private static StarRain_Controller instance = null;
    public static StarRain_Controller Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // A later copy destroys its own object, so the first one to wake stays as Instance.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }

    /// <summary>
    /// Removes the spawnable objects placed under this object.
    /// </summary>
    public void Reset()
    {
        foreach (SpawnableObject spawnable in GetComponentsInChildren<SpawnableObject>())
        {
            spawnable.Remove();
        }
    }
}
