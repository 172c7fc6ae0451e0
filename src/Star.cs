using UnityEngine;

/// <summary>
/// A star waits free at its spawn point until the player takes it. It then rides with the moon
/// until the moon throws it at a point or at an enemy.
/// </summary>
public class Star : SpawnableObject
{
    private enum StarState { Free, Collected, Flying }

    [SerializeField] private float speed = 10f;
    [SerializeField] private float hitDistance = 0.4f;

    // Radius of the ring the collected stars ride on around the moon.
    [SerializeField] private float ringRadius = 0.8f;

    private StarState state;
    private Moon moon;
    private Player player;
    private Enemy targetEnemy;
    private Vector3 targetPosition;
    private bool moving;

    public bool IsFree
    {
        get { return state == StarState.Free; }
    }

    // The pool calls Initialize before Start, so references are taken here.
    void Awake()
    {
        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    void Update()
    {
        if (state != StarState.Flying || !moving)
            return;

        if (targetEnemy != null)
        {
            if (targetEnemy.IsAvailable())
                targetPosition = targetEnemy.transform.position;
            else
                targetEnemy = null; // It died meanwhile: finish at its last position.
        }

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
        float distance = Vector3.Distance(transform.position, targetPosition);

        if (targetEnemy != null)
        {
            if (distance <= hitDistance)
            {
                targetEnemy.Hit();
                Remove();
            }
        }
        else if (distance < 0.01f)
        {
            Remove();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (state == StarState.Free)
        {
            if (other.CompareTag("Player") && !player.blocked)
                Collect();
        }
        else if (state == StarState.Flying && other.CompareTag("Enemy"))
        {
            Enemy enemy = other.GetComponent<Enemy>();
            if (enemy != null && enemy.IsAvailable())
            {
                enemy.Hit();
                Remove();
            }
        }
    }

    private void Collect()
    {
        state = StarState.Collected;
        moon.CollectStar(this);

        // Leaves the spawn point and rides with the moon on a small ring.
        transform.SetParent(moon.transform);
        float angle = Random.Range(0f, 2f * Mathf.PI);
        transform.position = moon.transform.position + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * ringRadius;

        player.RecoverDash();
    }

    public void AttackTargetPosition(Vector3 point)
    {
        Launch(null, point);
    }

    public void AttackEnemyTarget(Enemy enemy)
    {
        Launch(enemy, enemy.transform.position);
    }

    private void Launch(Enemy enemy, Vector3 point)
    {
        transform.SetParent(null);
        targetEnemy = enemy;
        targetPosition = point;
        state = StarState.Flying;
        moving = true;
    }

    public override void Remove()
    {
        moon.collectedStars.Remove(this);
        state = StarState.Free;
        targetEnemy = null;
        moving = false;
        base.Remove();
    }

    public override void Initialize()
    {
        state = StarState.Free;
        targetEnemy = null;
        moving = false;
    }

    public override void Stop()
    {
        moving = false;
    }

    public static void RemoveAll()
    {
        foreach (Star star in FindObjectsOfType<Star>())
        {
            star.Remove();
        }
    }
}
