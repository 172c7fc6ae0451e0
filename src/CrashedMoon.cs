/*
 * Swaps an intact moon model for a set of physics fragments with a flash of light when the moon is
 * destroyed, and can put everything back. Awake records each fragment's local position and the
 * halo light's starting range and intensity, then calls Reset, so the scene starts with the model
 * shown, fragments hidden and environment lights on. ExplosionEffect hides the model, plays a
 * sound, optionally shakes the main camera, shows and throws every fragment, then starts
 * ExplosionLightEffect. Reset stops that coroutine and restores positions, halo values and
 * visibility from what Awake stored.
 */
using UnityEngine;
using System.Collections;

public class CrashedMoon : MonoBehaviour {

    public GameObject moonModel;
    public GameObject haloLight;
    public GameObject haloSprite;
    public Light[] environmentLights;
    [SerializeField]private AudioClip explosionSound;

    public Rigidbody[] moonParts;

    /// <summary>
    /// Filled in the same order as moonParts, and Reset pairs them by index, so the fragment array
    /// must not be reordered after Awake.
    /// </summary>
    private Vector3[] initPositions;
    private float haloInitRange;
    private float haloInitIntensity;

    public bool activateScreenShake = true;

    void Awake()
    {
        int i = 0;
        initPositions = new Vector3[moonParts.Length];
        
        foreach (Rigidbody ridgbody in moonParts)
        {
            initPositions[i++] = ridgbody.transform.localPosition;
        }
        // Kept so Reset can undo the grow-and-shrink that ExplosionLightEffect applies to the same
        // light.
        haloInitRange = haloLight.GetComponent<Light>().range;
        haloInitIntensity = haloLight.GetComponent<Light>().intensity;
        Reset();
    }

    public void ExplosionEffect()
    {
        moonModel.SetActive(false);
        SoundManager.Instance.PlaySingle(explosionSound);
        if (activateScreenShake)
        {
            // A camera without a ShakeShake simply does not shake.
            ShakeShake vShake = Camera.main.GetComponent<ShakeShake>();
            if (vShake != null)
            {
                // A shake already running is stopped first so this call starts its own.
                if (vShake.shaking)
                {
                    vShake.StopShaking();
                }

                vShake.Shake(0.01f, 0.08f, 0.005f, 3f, 0f);
            }
        }
        foreach (Rigidbody ridgbody in moonParts)
        {
            ridgbody.gameObject.SetActive(true);
            // Each fragment gets its own random impulse of 1.5 to 2 from the hidden model's
            // centre, with radius 1 and an upward modifier of 0 to 0.25.
            ridgbody.AddExplosionForce(Random.Range(1.5f, 2f), moonModel.transform.position, 1, Random.Range(0f, 0.25f), ForceMode.Impulse);
            // Each axis is +1 or -1, so every fragment spins in one of eight diagonal directions.
            ridgbody.AddTorque(new Vector3(RandomSign(), RandomSign(), RandomSign()), ForceMode.Impulse);
        }
        StartCoroutine(ExplosionLightEffect());
    }

    IEnumerator ExplosionLightEffect()
    {
        foreach (Light light in environmentLights)
        {
            light.enabled = false;
        }
        haloLight.SetActive(true);
        haloSprite.SetActive(false);
        // Range grows 25 per second up to 30 while intensity climbs 50 per second; from a starting
        // range of 5 this takes one second and adds 50 intensity.
        while (haloLight.GetComponent<Light>().range < 30)
        {
            haloLight.GetComponent<Light>().intensity += 50*Time.deltaTime;
            haloLight.GetComponent<Light>().range += 25 * Time.deltaTime;
            yield return null;
        }
        // Then range shrinks 10 per second, so from 30 the fade lasts about three seconds;
        // environment lights stay off until Reset turns them back on.
        while (haloLight.GetComponent<Light>().range > 0)
        {
            haloLight.GetComponent<Light>().intensity -= 25 * Time.deltaTime;
            haloLight.GetComponent<Light>().range -= 10 * Time.deltaTime;
            yield return null;
        }
        haloLight.SetActive(false);
    }

    public void Reset()
    {
        // A light effect still running would go on changing the halo after it is put back.
        StopAllCoroutines();
        int i = 0;
        foreach (Rigidbody ridgbody in moonParts)
        {
            // Velocity is cleared so a fragment shown again does not carry motion from the last
            // explosion.
            ridgbody.velocity = Vector3.zero;
            ridgbody.transform.localPosition = initPositions[i++];
            ridgbody.gameObject.SetActive(false);
        }
        haloLight.GetComponent<Light>().intensity = haloInitIntensity;
        haloLight.GetComponent<Light>().range = haloInitRange;
        haloLight.SetActive(false);
        haloSprite.SetActive(true);
        moonModel.SetActive(true);
        foreach (Light light in environmentLights)
        {
            light.enabled = true;
        }
    }

    private int RandomSign()
    {
        // Returns 1 or -1 with equal odds.
        return Random.value >= 0.5 ? 1 : -1;
    }

}
