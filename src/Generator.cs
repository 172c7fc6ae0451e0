/*
 * Places pooled objects at one of two spawn transforms. Generate takes the object from the pool
 * and parents it under the chosen point. It offsets the object randomly within the configured
 * margins unless it is a boss, optionally applies a uniform scale from a list, and initializes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Generator : MonoBehaviour
{
    [SerializeField] private float xMarginFromSpawnPoint = 10f;
    [SerializeField] private float yMarginFromSpawnPoint;
    [SerializeField] private float zMarginFromSpawnPoint;
    [SerializeField] private bool ramdomScale;
    [SerializeField] private List<float> possibleScales = new List<float>();

    [SerializeField] Transform firstGenerationPoint;
    [SerializeField] Transform secondGenerationPoint;

    private SpawnableObjectPool pool;

    void Start()
    {
        // Generate relies on this pool reference, so it must not be called before Start has run.
        pool = SpawnableObjectPool.Instance;
    }
       

    /// <param name="objectToGenerate"></param>
    /// <param name="point"></param> Punto en el que se va a setear el generable.
    /// <param name="type"></param> Tipo de generación, si es un boss va al punto exacto, sino random.
    public void Generate(SpawnableObject objectToGenerate,GenerationPoint point, GenerationType type)
    {
        Vector3 posOffset;

        if (type != GenerationType.BossGenerable)
        {
            // Each axis is drawn separately in [-margin, margin]; with the default zero y and z
            // margins the offset moves only along x, up to 10 units either way.
            posOffset = new Vector3(Random.Range(-xMarginFromSpawnPoint, xMarginFromSpawnPoint), Random.Range(-yMarginFromSpawnPoint, yMarginFromSpawnPoint), Random.Range(-zMarginFromSpawnPoint, zMarginFromSpawnPoint));
        }
        else
        {
            posOffset = Vector3.zero;
        }

        SpawnableObject spawnedObject = pool.GetObjectInstance(objectToGenerate);
        spawnedObject.transform.SetParent(GetGenerationPoint(point));
        spawnedObject.transform.position = posOffset + GetGenerationPosition(point);
        if (ramdomScale)
        {
            // Needs at least one entry when ramdomScale is set, since the index is drawn from 0 to
            // Count-1.
            float randomScale = possibleScales[Random.Range(0, possibleScales.Count)];
            spawnedObject.transform.localScale = new Vector3(randomScale, randomScale, randomScale);
        }
        // The pool already called Initialize, so each spawn runs it a second time here, after
        // position and scale are set.
        spawnedObject.Initialize();
    }

    private Vector3 GetGenerationPosition(GenerationPoint point)
    {
        switch (point)
        {
            // Any value other than Second falls back to the first point.
            case GenerationPoint.First:
            default:
                return firstGenerationPoint.position;
            case GenerationPoint.Second:
                return secondGenerationPoint.position;
        }
    }

    public Transform GetGenerationPoint(GenerationPoint point)
    {
        switch (point)
        {
            case GenerationPoint.First:
            default:
                return firstGenerationPoint;
            case GenerationPoint.Second:
                return secondGenerationPoint;
        }
    }
}
