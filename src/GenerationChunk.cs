/*
 * Holds the serialized settings for one spawning step that GenerationConfig runs in list order.
 * These cover what to spawn, at which point, how many, how fast and how many may exist at once.
 * They also say whether the step repeats or waits for earlier spawns to clear.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GenerationChunk
{
    [Tooltip("El tipo de objeto que se va a generar. WaitForSeconds indica que se esperará el tiempo indicado en Total Generables. Se ignorará el campo Generables.")]
    public GenerationType typeOfGeneration;
    [Tooltip("Punto en el que se van a generar los elementos.")]
    public GenerationPoint generationPoint;
    [Tooltip("Cantidad de objetos que se generarán en este Chunk.")]
    public int totalGenerables;
    [Tooltip("Cantidad de objetos máxima en la escena.")]
    public int maxGenerablesInScene;
    /// <summary>
    /// Converted to a spawn interval of 1/value seconds; zero or less means no delay between
    /// spawns.
    /// </summary>
    [Tooltip("Frecuencia de spawneo de los generables.")]
    public float generablesPerSecond;
    [Tooltip("Lista de posibles objetos generables. En caso de que no sea random se instanciarán en el orden de esta lista.")]
    public List<SpawnableObject> generables;
    [Tooltip("La generación será aleatoria entre la lista de objetos.")]
    public bool randomize;
    [Tooltip("Genera infinitamente este chunk a velocidad numberOfGenerablesInThisTime/timeLength")]
    public bool infinite;
    [Tooltip("Si es true, esta oleada esperará a que todos los enemigos de la oleada anterior hayan sido derrotados antes de ejecutarse.")]
    public bool waitForPreviusWave;

    /// <summary>
    /// The integer rate is stored in the float field; waitForPreviusWave is not set here and keeps
    /// its default false.
    /// </summary>
    public GenerationChunk(GenerationType _typeOfGeneration, GenerationPoint _generationPoint, int _totalGenerables, int _maxGenerablesInScene, int _generablesPerSecond, List<SpawnableObject> _generables, bool _randomize, bool _infinite)
    {
        typeOfGeneration = _typeOfGeneration;
        generationPoint = _generationPoint;
        totalGenerables = _totalGenerables;
        maxGenerablesInScene = _maxGenerablesInScene;
        generablesPerSecond = _generablesPerSecond;
        generables = _generables;
        randomize = _randomize;
        infinite = _infinite;
    }
}
