/*
 * Runs the chunk list as a chain of coroutines: each LaunchChunk run spawns one chunk through the
 * Generator, then starts the next run with the index picked by GetChunkIndex. generatorIndex,
 * generatedObjectsThisChunk and the infinite-chunk state are shared across those runs. Stop or
 * Reset end the chain by stopping every coroutine on this component. Chunks marked infinite are
 * collected during the first pass, and once the last chunk finishes they are replayed in a loop.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[RequireComponent(typeof(Generator))]
public class GenerationConfig : MonoBehaviour
{
    [Tooltip("Lista de los Chunks de generación")]
    [SerializeField] private List<GenerationChunk> chunks;
    private int generatorIndex = 0;
    [Tooltip("Generador engargado de este GenerationConfig")]
    private Generator generator;
    private float timeToNextInvoke;
    private int generatedObjectsThisChunk = 0;

    /// <summary>
    /// Indices of infinite chunks in list order, filled only before infinityLoop is set.
    /// </summary>
    private List<int> infinityChunks;
    private bool infinityLoop = false;
    private int infinityListIndex = 0;

    void Awake()
    {
        generator = GetComponent<Generator>();
        infinityChunks = new List<int>();
    }

    public void Play()
    {
        // An empty chunk list or an index past its end starts nothing.
        if (generatorIndex < chunks.Count)
            StartCoroutine(LaunchChunk());
    }
    public void Stop()
    {
        StopAllCoroutines();
        generatorIndex = 0;
        timeToNextInvoke = 0;
    }
    /// <summary>
    /// Unlike Stop, also returns spawned objects to the pool and drops the infinite-loop state, so
    /// the next Play repeats the full list.
    /// </summary>
    public void Reset()
    {
        StopAllCoroutines();
        generatorIndex = 0;
        timeToNextInvoke = 0;
        destroyAllGeneratedObjects();
        infinityLoop = false;
        infinityChunks.Clear();
        infinityListIndex = 0;
    }
    private void destroyAllGeneratedObjects()
    {
        // Only active SpawnableObjects under the generator's transform are found, since
        // GetComponentsInChildren skips inactive ones by default.
        SpawnableObject[] objects = generator.transform.GetComponentsInChildren<SpawnableObject>();
        if (objects.Length > 0)
        {
            foreach (var item in objects)
            {
                item.Remove();
            }
        }
    }
    IEnumerator LaunchChunk()
    {
        Transform parent = generator.GetGenerationPoint(chunks[generatorIndex].generationPoint);
        // Waits frame by frame until the point holds no more children than its limit from
        // GetLimit4PreviousWave, e.g. at most 4 under the First point.
        while (chunks[generatorIndex].waitForPreviusWave && parent.childCount > GetLimit4PreviousWave(chunks[generatorIndex].generationPoint))
        {
            yield return null;
        }

        if (chunks[generatorIndex].typeOfGeneration == GenerationType.WaitForSeconds)
        {
            yield return new WaitForSeconds(chunks[generatorIndex].totalGenerables);

        }
        else
        {
            generatedObjectsThisChunk = 0;

            float timeBetweenEnemies = 0;

            if (chunks[generatorIndex].generablesPerSecond > 0)
            {
                // For example 2 generables per second gives 0.5 seconds between spawns.
                timeBetweenEnemies = 1 / (chunks[generatorIndex].generablesPerSecond);
            }

            float elapsedTime = 0;

            while (generatedObjectsThisChunk < chunks[generatorIndex].totalGenerables)
            {
                // Time keeps accumulating while the scene cap blocks spawning, so the next spawn
                // happens as soon as room frees up.
                elapsedTime += Time.deltaTime;

                if (parent.childCount < chunks[generatorIndex].maxGenerablesInScene && elapsedTime >= timeBetweenEnemies)
                {
                    SpawnableObject spawn;
                    if (chunks[generatorIndex].randomize)
                    {
                        spawn = chunks[generatorIndex].generables[Random.Range(0, chunks[generatorIndex].generables.Count)];
                    }
                    else
                    {
                        // Cycles through the list in order, e.g. with 3 generables the fifth spawn
                        // (counter 4) uses entry 1.
                        spawn = chunks[generatorIndex].generables[generatedObjectsThisChunk % chunks[generatorIndex].generables.Count];
                    }

                    generator.Generate(spawn, chunks[generatorIndex].generationPoint, chunks[generatorIndex].typeOfGeneration);
                    generatedObjectsThisChunk++;
                    elapsedTime = 0;
                }

                yield return null;
            }
        }

        if (!infinityLoop && chunks[generatorIndex].infinite)
        {
            infinityChunks.Add(generatorIndex);
        }
        // The last chunk is added to infinityChunks before this flag is set, so it can repeat too.
        if (!infinityLoop && generatorIndex == chunks.Count - 1)
        {
            infinityLoop = true;
        }
        

        // After the last chunk this branch is taken while there are infinite chunks to loop, so
        // spawning then only ends through Stop or Reset; without any it ends after the last chunk.
        if ((infinityLoop && infinityChunks.Count > 0) || generatorIndex < chunks.Count - 1)
        {
            generatorIndex = GetChunkIndex();
            StartCoroutine(LaunchChunk());
        }
    }

    public GenerationChunk getChunk(int position)
    {
        if (position < chunks.Count)
        {
            return chunks[position];
        }
        else
        {
            return null;
        }
    }

    private int GetChunkIndex()
    {
        // With infinite chunks at indices 1 and 3, successive calls in loop mode return 1, 3, 1,
        // 3.
        if (infinityLoop)
        {
            // Wraps around to the first infinite chunk.
            if (infinityListIndex == infinityChunks.Count)
                infinityListIndex = 0;
            if (infinityListIndex < infinityChunks.Count)
                return infinityChunks[infinityListIndex++];
            else
                return infinityListIndex = 0;
        }

        return generatorIndex + 1;
    }

    /// <summary>
    /// Overwrites the counter the running spawn loop compares with totalGenerables; LaunchChunk
    /// sets it back to 0 when a spawning chunk starts.
    /// </summary>
    public void SetInitObjectsGenerated(int number)
    {
        generatedObjectsThisChunk = number;
    }

    private int GetLimit4PreviousWave(GenerationPoint _point)
    {
        switch (_point)
        {
            case GenerationPoint.First:
                return 4;
            case GenerationPoint.Second:
                return 0;
            default:
                return 0;
        }
    }
}
