using UnityEngine;

public class Crystal : SpawnableObject
{
    public override void Initialize()
    {
    }

    public override void Stop()
    {
    }

    /// <summary>
    /// Removes every active Crystal in the scene.
    /// </summary>
    public static void RemoveAll()
    {
        foreach (Crystal item in FindObjectsOfType<Crystal>())
        {
            item.Remove();
        }
    }
}
