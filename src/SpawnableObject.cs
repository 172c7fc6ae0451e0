/*
 * Base for pooled spawn types; Remove hands the instance back to the pool.
 */
using UnityEngine;

public abstract class SpawnableObject : MonoBehaviour
{
    public virtual void Remove()
    {
        SpawnableObjectPool.Instance.PoolObject(this);
    }

    public abstract void Initialize();
    public abstract void Stop();
}
