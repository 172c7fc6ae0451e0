using UnityEngine;

public class StarRain_Activator : SpawnableObject
{
    public override void Initialize()
    {
    }

    public override void Stop()
    {
    }

    /// <summary>
    /// Removes every active StarRain_Activator in the scene.
    /// </summary>
    public static void RemoveAll()
    {
        foreach (StarRain_Activator item in FindObjectsOfType<StarRain_Activator>())
        {
            item.Remove();
        }
    }
}
