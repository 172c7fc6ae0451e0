/*
 * Loads a scene asynchronously and keeps the operation in a static field. Any code can then poll
 * progress or readiness and, when loading was started with holding, decide when the scene
 * activates. Each scene load clears the field again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneAsync : MonoBehaviour
{
    private static LoadSceneAsync instance = null;

    static AsyncOperation async;

    public static LoadSceneAsync Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {
        instance = this;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    public void StartLoading(string scene,bool holding)
    {
        StartCoroutine(LoadScene(scene, holding));
    }

    IEnumerator LoadScene(string scene, bool holding)
    {
        async = SceneManager.LoadSceneAsync(scene);
        // With holding true Unity stops the operation at 0.9 progress until ActivateScene sets
        // this flag.
        async.allowSceneActivation = !holding;
        yield return async;
    }

    public static float GetProgress()
    {
        if (async!=null)
        {
            // Adds 0.09 so a load paused at 0.9 reports 0.99.
            return async.progress + 0.09f;
        }
        return 0;
    }

    public static bool isReady()
    {
        if (async != null)
        { 
            return (async.progress >= 0.9f);
        }
        return false;
    }
    public static bool isLoading()
    {
        return async != null;
    }
    public static void ActivateScene()
    {
        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    static void Reset()
    {
        async = null;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Reset();
    }
}
