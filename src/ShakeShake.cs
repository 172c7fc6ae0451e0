using System.Collections;
using UnityEngine;

/// <summary>
/// Camera shake: moves and tilts the camera at random around its resting place, with the strength
/// fading every frame, then puts it back.
/// </summary>
public class ShakeShake : MonoBehaviour
{
    public bool shaking;

    private Coroutine shakeRoutine;
    private Vector3 restPosition;
    private Quaternion restRotation;

    /// <summary>
    /// After delay seconds, shakes for duration seconds. positionIntensity is the largest offset on
    /// each axis (local units), rotationIntensity the largest tilt on each axis (radians); both
    /// lose decay every frame until they reach zero. A shake already running is stopped first.
    /// </summary>
    public void Shake(float positionIntensity, float rotationIntensity, float decay, float duration, float delay)
    {
        StopShaking();
        shakeRoutine = StartCoroutine(ShakeRoutine(positionIntensity, rotationIntensity, decay, duration, delay));
    }

    /// <summary>
    /// Ends the shake (or a shake still waiting for its delay) and puts the camera back.
    /// </summary>
    public void StopShaking()
    {
        if (shakeRoutine != null)
        {
            StopCoroutine(shakeRoutine);
            shakeRoutine = null;
        }
        if (shaking)
        {
            transform.localPosition = restPosition;
            transform.localRotation = restRotation;
            shaking = false;
        }
    }

    IEnumerator ShakeRoutine(float positionIntensity, float rotationIntensity, float decay, float duration, float delay)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        restPosition = transform.localPosition;
        restRotation = transform.localRotation;
        shaking = true;

        float elapsed = 0f;
        while (elapsed < duration)
        {
            transform.localPosition = restPosition + new Vector3(
                Random.Range(-positionIntensity, positionIntensity),
                Random.Range(-positionIntensity, positionIntensity),
                Random.Range(-positionIntensity, positionIntensity));

            float maxAngle = rotationIntensity * Mathf.Rad2Deg;
            transform.localRotation = restRotation;
            transform.Rotate(
                Random.Range(-maxAngle, maxAngle),
                Random.Range(-maxAngle, maxAngle),
                Random.Range(-maxAngle, maxAngle));

            positionIntensity = Mathf.Max(0f, positionIntensity - decay);
            rotationIntensity = Mathf.Max(0f, rotationIntensity - decay);

            yield return null;
            elapsed += Time.deltaTime;
        }

        transform.localPosition = restPosition;
        transform.localRotation = restRotation;
        shaking = false;
        shakeRoutine = null;
    }
}
