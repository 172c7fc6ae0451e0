/*
 * Abstract base for an input cursor that keeps a single instance, tracks enemies whose trigger
 * colliders overlap its own, and turns aim, dash and shoot requests into calls on the moon and the
 * player. Subclasses implement CheckSingleClick and use the protected isShooting,
 * alreadyProcessedClick and paused flags, which Reset clears along with the enemy list. Awake must
 * find objects tagged Moon and Player before Reset runs, because Reset moves the cursor to the
 * moon.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public abstract class Cursor : MonoBehaviour
{
    // Instance asignation
    private static Cursor instance = null;
    public static Cursor Instance
    {
        get { return instance; }
    }
    
    // State variables
    protected bool isShooting;

    // References
    Moon moon;
    Player player;
    List<Enemy> enemiesOnSight;

    // Input check
    protected bool alreadyProcessedClick, paused;

    public virtual void Awake()
    {
        // A second Cursor destroys its whole game object and returns before any references are
        // looked up, so the first one stays as Instance.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);           
            return;
        }
        else
        {
            instance = this;
        }

        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        enemiesOnSight = new List<Enemy>();

        Reset();
    }

    public void Reset()
    {
        enemiesOnSight.Clear();
        transform.position = moon.transform.position;
        // Faces along the line from the main camera through the moon, so the cursor looks away
        // from the camera.
        transform.forward = moon.transform.position - Camera.main.transform.position;
        isShooting = false;
        alreadyProcessedClick = false;
        paused = false;
    }

    public abstract bool CheckSingleClick();

    public void AlreadyProcessedClick()
    {
        alreadyProcessedClick = true;
    }

    protected void AimCursorToPosition(Vector3 target)
    {
        // Keeps the current forward axis and only rolls the cursor so that its up axis points
        // toward target.
        transform.rotation = Quaternion.LookRotation(transform.forward, target - transform.position);
    }

    private void OnTriggerEnter(Collider other)
    {
        // An enemy is added only if it is available on entry, but exit below removes it
        // regardless; List.Remove does nothing when the enemy is absent.
        if( other.CompareTag("Enemy") && other.isTrigger && other.gameObject.GetComponent<Enemy>().IsAvailable()  )
        {
            enemiesOnSight.Add(other.gameObject.GetComponent<Enemy>());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Enemy") && other.isTrigger)
        {
            enemiesOnSight.Remove(other.gameObject.GetComponent<Enemy>());
        }
    }

    protected Enemy GetEnemyOnSight()
    {
        // Returns the earliest-entered enemy still in sight, or null when the list is empty.
        if(enemiesOnSight.Count > 0)
        {
            return enemiesOnSight[0];
        }
        else
        {
            return null;
        }
    }

    public void NotifyDead(Enemy deadEnemy)
    {
        // Removes the enemy directly instead of waiting for a trigger exit.
        enemiesOnSight.Remove(deadEnemy);
    }

    protected void Dash(Vector3 targetPosition)
    {
        player.DashToPosition(targetPosition);
    }

    protected void Shooting(Vector3 targetPosition)
    {
        moon.TryShootStars(targetPosition);
    }

    protected void Shooting(Enemy enemy)
    {
        moon.TryShootStars(enemy);
    }

    protected void StopShooting()
    {
        moon.StopShooting();
    }

    protected void MoonTouched()
    {
        moon.MoonTouched();
    }

    public void Pause(bool _pause)
    {
        paused = _pause;
    }
}
