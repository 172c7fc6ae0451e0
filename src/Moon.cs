/*
 * Holds the moon's health, state and a queue of collected stars that it fires at targets.
 * ReceiveDamage lowers life unless the moon is immortal or dead, plays hit particles and shake,
 * switches to Dead at zero life and refreshes the damage texture. Dead disables the collider and
 * animator and triggers CrashedMoon's explosion. Collected stars are fired oldest first through
 * TryShootStars, whose interval shrinks by 15% per shot until it reaches half the starting value,
 * and StopShooting restores it. GameManager state changes arrive through a listener bound in
 * Awake, and every moon state change is broadcast through onStateChanged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;

public enum MoonState { Alive, Dead, HoldingByTree };

public class Moon : MonoBehaviour
{
    /// <summary>
    /// Blocks all damage; set by the HoldingByTree state, cleared by Alive and Reset, and flipped
    /// by SetImmortal.
    /// </summary>
    [SerializeField] private bool immortal;
    [SerializeField] private float maxLife = 100f;
    [SerializeField] private float initShootsPerSecond = 2f;
    [SerializeField] private Transform kidPosition;
    [SerializeField] private Transform haloSprite;
    [SerializeField] private Transform runes;
    [SerializeField] private CrashedMoon crashedMoon;
    [SerializeField] private CrystalBelt crystalBelt;
    [SerializeField] private bool enableShooting = true;
    [SerializeField] private GameObject moonModel;
    [SerializeField] private AudioClip[] moonHitedSounds;
    [SerializeField] private Texture[] moonTextures, moonNormals;
    [SerializeField] private ParticleSystem particleDamageBoos, particleDamageMion;

	//For srorags achievement
    [HideInInspector] public float timeOnLastDamage;

    /// <summary>
    /// timeToShootSar is the minimum number of seconds between two shots.
    /// </summary>
    private float currentLife, timeToShootSar;
    /// <summary>
    /// Used as a queue: index 0 is fired first and removed; TutorialManager also reads its count.
    /// </summary>
    [HideInInspector] public List<Star> collectedStars = new List<Star>();
    private Transform mainCamera;
    private float timeOnLastShoot;
    private Coroutine lookAtCameraRoutine;

    [System.Serializable]
    public class OnStateChanged : UnityEvent<MoonState> { }

    [System.Serializable]
    public class OnMoonTouched : UnityEvent { }

    [HideInInspector]
    public OnStateChanged onStateChanged;
    [HideInInspector]
    public OnMoonTouched onMoonTouched;

    public MoonState state { get; private set; }

    public Transform KidPosition
    {
        get { return kidPosition; }
    }
    
    public CrystalBelt CrystalBelt
    {
        get { return crystalBelt; }
    }

    public bool EnableShooting
    {
        get { return enableShooting; }
        set { enableShooting = value; }
    }


    // Init variables
    void Awake()
    {
        // Binds
        GameManager.Instance.onStateChanged.AddListener(GameStateChanged);
        // Reset and LookAtCamera use this cached transform, so Reset must not run before Awake;
        // Awake also needs GameManager.Instance to exist already.
        mainCamera = Camera.main.transform;
    }

    public void Reset()
    {
        // Shooting stays off until GameManager reports InGame.
        enableShooting = false;
        // Points the halo along the camera-to-moon direction so it faces away from the camera.
        haloSprite.forward = (transform.position - mainCamera.position);
        timeOnLastDamage = Time.time;
        SetState(MoonState.Alive);
        currentLife = maxLife;
        immortal = false;
        // For example, 2 shots per second gives a 0.5 second interval.
        timeToShootSar = 1 / initShootsPerSecond;
        crashedMoon.Reset();
        GetComponent<SphereCollider>().enabled = true;
        GetComponent<Animator>().enabled = true;
        collectedStars.Clear();
        // With full life this picks texture 0 and clears the normal map.
        UpdateStatus();
        SetHaloColor(HaloColor.White);
    }


    public void SetState(MoonState _newState)
    {
        // state is assigned only after the switch, so ExplosionEffect runs while state still holds
        // the old value; listeners are invoked afterwards and see the new one.
        switch (_newState)
        {
            case MoonState.Alive:
                immortal = false;
                break;
            case MoonState.Dead:
                GetComponent<SphereCollider>().enabled = false;
                GetComponent<Animator>().enabled = false;
                crashedMoon.ExplosionEffect();
                break;
            case MoonState.HoldingByTree:
                immortal = true;
                break;
        }
        state = _newState;
        onStateChanged.Invoke(state);
    }


    // Called when game state changed
    public void GameStateChanged(GameState gameState)
    {
        switch (gameState)
        {
            case GameState.StartingGame:
                // Any earlier LookAtCamera is stopped so repeated StartingGame events never leave
                // two running.
                if (lookAtCameraRoutine != null)
                    StopCoroutine(lookAtCameraRoutine);
                lookAtCameraRoutine = StartCoroutine(LookAtCamera());
                break;
            case GameState.InGame:
                enableShooting = true;
                if (lookAtCameraRoutine != null)
                {
                    StopCoroutine(lookAtCameraRoutine);
                    lookAtCameraRoutine = null;
                }
                // Resets the interval and sets the last shot time to 0, so the first shot is
                // allowed as soon as the interval has passed since game start.
                StopShooting();
                break;
            case GameState.GameOver:
                enableShooting = false;
                break;
        }
    }

    IEnumerator LookAtCamera()
    {
        while (true)
        {
            haloSprite.forward = (transform.position - mainCamera.position);
            yield return null;
        }
    }


    // Receive the asked amount of damage only if we are not immortal
    public void ReceiveDamage(float damage)
    {
        // Hits on an immortal or dead moon are ignored completely: no sound, no life change and no
        // timestamp update.
        if (!immortal && state != MoonState.Dead)
        {
            // The integer Random.Range excludes the upper bound, so any clip in the array can be
            // picked.
            SoundManager.Instance.PlaySingle(moonHitedSounds[Random.Range(0, moonHitedSounds.Length)]);
            currentLife -= damage;
            timeOnLastDamage = Time.time;

            // Animate stuff
            if (currentLife > 0)
            {
                // Hits of 4 or more play the heavy particles and a short camera shake; smaller
                // hits play the light particles; either system is only restarted once it has
                // stopped.
                if (damage >= 4)
                {
                    if (particleDamageBoos.isStopped)
                        particleDamageBoos.Play();
                    ShakeShake shake = mainCamera.GetComponent<ShakeShake>();
                    if (shake != null)
                        shake.Shake(0.02f, 0.008f, 0.005f, 0.2f, 0);
                }
                else
                {
                    if (particleDamageMion.isStopped)
                        particleDamageMion.Play();
                }
            }

            // Dead
            if (currentLife <= 0)
            {
                SetState(MoonState.Dead);
            }

            // Update
            UpdateStatus();
        }
    }


    void UpdateStatus()
    {
        // Update health texture
        float _range = maxLife / moonTextures.Length;
        // With maxLife 100 and 5 textures each band is 20: life 100 gives ceil 5 and id 0, while
        // life 55 gives ceil 3 and id 2, which uses texture 2 with normal 1.
        int _textureId = Mathf.CeilToInt(currentLife / _range);
        _textureId = moonTextures.Length - _textureId;

        // Full health uses the first texture and no normal map.
        if (_textureId == 0)
        {
            moonModel.GetComponent<Renderer>().material.mainTexture = moonTextures[0];
            moonModel.GetComponent<Renderer>().material.SetTexture("_BumpMap", null);
        }
        // Only swap texture if not first
        else if (_textureId < moonTextures.Length)
        {
            moonModel.GetComponent<Renderer>().material.mainTexture = moonTextures[_textureId];
            moonModel.GetComponent<Renderer>().material.SetTexture("_BumpMap", moonNormals[_textureId-1]);
        }
    }

    public void TryShootStars(Vector3 targetPosition)
    {
        // A shot needs shooting enabled, the interval passed since the last shot and at least one
        // stored star; otherwise the call does nothing.
        if (enableShooting && Time.time - timeOnLastShoot >= timeToShootSar && collectedStars.Count > 0)
        {
            ShootStar(targetPosition);
        }
    }
    public void TryShootStars(Enemy enemy)
    {
        if (enableShooting && Time.time - timeOnLastShoot >= timeToShootSar && collectedStars.Count > 0)
        {
            ShootStar(enemy);
        }
    }

    private void ShootStar(Vector3 targetPosition)
    {
        this.collectedStars[0].AttackTargetPosition(targetPosition);
        collectedStars.Remove(collectedStars[0]);
        this.timeOnLastShoot = Time.time;
        // Shrinks the interval by 15% while it is above half of the starting interval: with 2
        // shots per second it goes 0.5, 0.425, 0.361, 0.307, 0.261, 0.222 and then stays.
        this.timeToShootSar *= timeToShootSar > (1 / (2 * this.initShootsPerSecond)) ? 0.85f : 1f;
    }

    private void ShootStar(Enemy enemy)
    {
        this.collectedStars[0].AttackEnemyTarget(enemy);
        collectedStars.Remove(collectedStars[0]);
        this.timeOnLastShoot = Time.time;
        this.timeToShootSar *= timeToShootSar > (1 / (2 * this.initShootsPerSecond)) ? 0.85f : 1f;
    }

    public void StopShooting()
    {
        // Restores the starting interval so the speed-up begins again.
        timeToShootSar = 1 / this.initShootsPerSecond;
        timeOnLastShoot = 0;
    }

    public void CollectStar(Star star)
    {
        this.collectedStars.Add(star);
    }

    public int StarsCollected()
    {
        return this.collectedStars.Count;
    }

    public void SetImmortal()
    {
        // Toggles rather than sets, and shows the result by colouring the halo red when immortal
        // and white otherwise.
        immortal = !immortal;
        if (immortal)
            haloSprite.GetComponent<SpriteRenderer>().color = Color.red;
        else
            haloSprite.GetComponent<SpriteRenderer>().color = Color.white;
    }

	public void ResetAchievementCounters()
    {
        timeOnLastDamage = Time.time;
    }

    public void MoonTouched()
    {
        onMoonTouched.Invoke();
    }

    public void SetHaloColor(HaloColor color, float animationSpeed = 1f)
    {
        // Animator speed is changed at once, while the halo colour is faded by a coroutine that
        // takes about one second.
        GetComponent<Animator>().speed = animationSpeed;
        StartCoroutine(FadeColor(GetColor(color), 1f));
    }

    IEnumerator FadeColor(Color targetColor, float speed = 1f)
    {
        float t = 0;
        // Each frame lerps from the current colour with a growing t, so the colour moves faster
        // than linear and is exactly the target once t reaches 1.
        while (t < 1)
        {
            t += Time.deltaTime * speed;
            Color actualColor = haloSprite.GetComponent<SpriteRenderer>().color;
            haloSprite.GetComponent<SpriteRenderer>().color = Color.Lerp(actualColor, targetColor,t);
            yield return null;
        }
    }


    Color GetColor(HaloColor color)
    {
        // Colours are written on a 0–255 scale and divided on return, so Blue becomes about (0.73,
        // 1, 1).
        Vector3 rgb = new Vector3(1, 1, 1);
        switch (color)
        {
            case HaloColor.White:
                rgb = new Vector3(255,255,255);
                break;
            case HaloColor.Blue:
                rgb = new Vector3(187, 255, 255);
                break;
        }

        return new Color(rgb.x / 255, rgb.y / 255, rgb.z / 255);
    }


    public void TreeActivated()
    {
        // Holding by the tree makes the moon immortal through SetState; TreeDeactivated returns it
        // to Alive and clears that.
        SetState(MoonState.HoldingByTree);
    }

    public void TreeDeactivated()
    {
        SetState(MoonState.Alive);
    }
}
