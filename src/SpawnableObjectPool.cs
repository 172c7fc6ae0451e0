/*
 * Singleton object pool keyed by object name. GetObjectInstance reuses a pooled inactive instance
 * of that name or instantiates a new one. PoolObject deactivates and keeps returned objects up to
 * a per-name limit, destroying the rest and raising the limit after repeated destructions.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnableObjectPool : MonoBehaviour {
	private static SpawnableObjectPool instance = null;

	[Tooltip("Max object stacks per type before starting to destroy objects.")]
	public int bufferAmount = 10; 
	[Tooltip("Max object destructions before increasing buffer ammount.")]
	public int maxDestructions = 10;
	[Tooltip("Buffer ammount increase after Max Destructions limit reached")]
	public int bufferIncrease = 5;

	private int destroyedObjects = 0;

	private Dictionary<string, List<SpawnableObject>> pooledObjects = new Dictionary<string, List<SpawnableObject>>();

	public static SpawnableObjectPool Instance 
	{
		get { 
			return instance;
		}
	}
	void Awake () {
		// A second pool destroys its whole GameObject, not only this component.
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		instance = this;
    }

	public SpawnableObject GetObjectInstance(SpawnableObject objectPrefab, Transform newParent = null)
	{
		string type = objectPrefab.name;
		if(pooledObjects.ContainsKey(type) && pooledObjects[type].Count > 0)
		{
			SpawnableObject instance = pooledObjects[type][0];
			pooledObjects[type].Remove(instance);
			instance.transform.parent = newParent;
			instance.gameObject.SetActive(true);     
			instance.Initialize();
			return instance;
		}
		
		SpawnableObject temp = Instantiate(objectPrefab);
		// Instantiate adds a clone suffix to the name; resetting it makes PoolObject file the copy
		// under the prefab's key.
		temp.name = objectPrefab.name;
		temp.transform.parent = newParent;
		temp.Initialize();
		
		return temp;	
	}

	public SpawnableObject GetObjectInstance(SpawnableObject objectPrefab, Vector3 position, Transform newParent = null)
	{
		SpawnableObject temp = GetObjectInstance(objectPrefab, newParent);
		temp.transform.position = position;
		return temp;
	}
	
	public void PoolObject(SpawnableObject objectToPool)
	{	
		string type = objectToPool.name;
		if(!pooledObjects.ContainsKey(type))
		{
			pooledObjects.Add(type, new List<SpawnableObject>());
		}
		
		if (pooledObjects[type].Count < bufferAmount)
		{
			objectToPool.gameObject.SetActive(false);
			// Reparenting under the pool keeps pooled objects out of the spawn points' child
			// counts.
			objectToPool.transform.parent = transform;
			pooledObjects[type].Add(objectToPool);
		}
		else
		{
			Destroy(objectToPool.gameObject);
			// This counter is shared by all names; with the defaults the eleventh destruction
			// raises the limit from 10 to 15 and starts counting again.
			destroyedObjects++;
			if (destroyedObjects > maxDestructions)
			{
				bufferAmount += bufferIncrease;
				destroyedObjects = 0;
				Debug.Log("Auto-adjusted pool's buffer amount to: (" + bufferAmount + ") elements to avoid over memory usage.");
			}
		}
	}
}
