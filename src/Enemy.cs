using UnityEngine;

/// <summary>
/// A murky. It flies toward the moon and, once close enough, hits it at a fixed rate until a star
/// takes its last life.
/// </summary>
public class Enemy : SpawnableObject
{
    [SerializeField] private int maxLives = 1;
    [SerializeField] private float speed = 1.5f;
    [SerializeField] private float attackDistance = 1.2f;
    [SerializeField] private float damage = 1f;
    [SerializeField] private float shotsPerSecond = 1f;
    [SerializeField] private bool isBoss;
    // Seconds the music takes to fade to and from the boss music; the fades divide by it.
    [SerializeField] private float musicFadeTime = 2f;

    private Moon moon;
    private int lives;
    private bool alive;
    private bool stopped;
    private float timeSinceLastShot;

    // The pool calls Initialize before Start, so the reference is taken here.
    void Awake()
    {
        moon = GameObject.FindGameObjectWithTag("Moon").GetComponent<Moon>();
    }

    // Runs once each time it appears (Initialize runs twice). A null clip keeps the current music
    // through the fade, then the boss music plays.
    void OnEnable()
    {
        if (isBoss)
            SoundManager.Instance.ChangeMusicTrack(null, musicFadeTime);
    }

    void Update()
    {
        if (!alive || stopped)
            return;

        Vector3 moonPosition = moon.transform.position;
        if (Vector3.Distance(transform.position, moonPosition) > attackDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, moonPosition, speed * Time.deltaTime);
        }
        else
        {
            // Close enough: stay and hit the moon every 1 / shotsPerSecond seconds.
            timeSinceLastShot += Time.deltaTime;
            float interval = 1f / shotsPerSecond;
            if (timeSinceLastShot >= interval)
            {
                timeSinceLastShot -= interval;
                moon.ReceiveDamage(damage);
            }
        }
    }

    // Called by a star that reaches this enemy.
    public void Hit()
    {
        if (!alive)
            return;

        lives--;
        if (lives <= 0)
        {
            alive = false;
            ScoreManager.Instance.UpdateScore(isBoss ? ScoreType.BossCount : ScoreType.MinionCount);
            Cursor.Instance.NotifyDead(this);
            if (isBoss)
                SoundManager.Instance.BackToPrevMusic(musicFadeTime);
            Remove();
        }
    }

    public bool IsAvailable()
    {
        return alive && gameObject.activeInHierarchy;
    }

    public override void Initialize()
    {
        lives = maxLives;
        alive = true;
        stopped = false;
        timeSinceLastShot = 0f;
    }

    // Ends moving and hitting the moon.
    public override void Stop()
    {
        stopped = true;
    }

    public static void RemoveAll()
    {
        foreach (Enemy enemy in FindObjectsOfType<Enemy>())
        {
            enemy.Remove();
        }
    }
}
