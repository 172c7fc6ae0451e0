using UnityEngine;

/// <summary>
/// Starts, stops and resets the GenerationConfig on the same object. With spawnOnEnable it starts
/// every time the object is turned on, as the tutorial's star and enemy steps do.
/// </summary>
public class Spawner : MonoBehaviour
{
    [SerializeField] private bool spawnOnEnable;

    private GenerationConfig config;

    void Awake()
    {
        config = GetComponent<GenerationConfig>();
    }

    void OnEnable()
    {
        if (spawnOnEnable)
            StartSpawning();
    }

    public void StartSpawning()
    {
        config.Play();
    }

    public void StopSpawning()
    {
        config.Stop();
    }

    public void Reset()
    {
        config.Reset();
    }
}
