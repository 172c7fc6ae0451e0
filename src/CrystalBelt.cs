using UnityEngine;

public class CrystalBelt : MonoBehaviour
{
    private static CrystalBelt instance = null;
    public static CrystalBelt Instance
    {
        get { return instance; }
    }

    void Awake()
    {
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
