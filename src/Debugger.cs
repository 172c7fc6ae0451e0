/*
 * Debug panel that spawns, removes and counts two kinds of pooled objects, minions and stars, each
 * kept as children of its own holder transform. The panel UI is shown or hidden together with this
 * component's enabled state. Update shows the holders' direct child counts, so only objects
 * parented by Generate are counted.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Debugger : MonoBehaviour
{
    [SerializeField]
    private GameObject debuggerUI;
    public Transform starHolder;
    public Transform minionT1Holder;
    public SpawnableObject star;
    public SpawnableObject minionT1;
    public Text minionT1Count;
    public Text starCount;
    private SpawnableObjectPool pool;
    
    // Use this for initialization
    void Start ()
    {
        pool = SpawnableObjectPool.Instance;

    }

    private void OnEnable()
    {
        debuggerUI.SetActive(true);

    }

    private void OnDisable()
    {
        debuggerUI.SetActive(false);

    }

    // Update is called once per frame
    void Update ()
    {

        minionT1Count.text = minionT1Holder.childCount.ToString();
        starCount.text = starHolder.childCount.ToString();

    }

    /// <summary>
    /// Only "MinionT1" and "Star" are recognized; any other string does nothing.
    /// </summary>
    public void CreateGenerable(string type)
    {
        switch (type)
        {
            case "MinionT1":
                Generate(minionT1, minionT1Holder);


                break;

            case "Star":
                Generate(star, starHolder);

                break;
        }
    }

    void Generate(SpawnableObject objectToGenerate, Transform parent)
    {
        // Parent and position are set before Initialize, so the object starts at the debugger's
        // position under its holder.
        SpawnableObject spawned = pool.GetObjectInstance(objectToGenerate);
        spawned.transform.SetParent(parent);
        spawned.transform.position = transform.position;
        spawned.Initialize();
    }

    public void RemoveGenerable(string type)
    {
        switch (type)
        {
            // The first child goes first, so repeated calls remove the oldest-parented object.
            case "MinionT1":
                // Nothing to remove while the holder has no children.
                if (minionT1Holder.childCount > 0)
                    minionT1Holder.GetChild(0).GetComponent<SpawnableObject>().Remove();
                break;

            case "Star":
                if (starHolder.childCount > 0)
                    starHolder.GetChild(0).GetComponent<SpawnableObject>().Remove();
                break;
        }
    }

    public void ResetGenerables(string type)
    {
        SpawnableObject[] items = null;

        switch (type)
        {
            case "MinionT1":
                // GetComponentsInChildren skips inactive children by default and also includes the
                // holder itself if it has a SpawnableObject.
                items = minionT1Holder.GetComponentsInChildren<SpawnableObject>();
                break;

            case "Star":
                items = starHolder.GetComponentsInChildren<SpawnableObject>();
                break;
        }

        foreach (SpawnableObject item in items)
        {
            item.Remove();
        }
    }

}
