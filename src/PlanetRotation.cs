/*
 * Rotates the object by angle degrees around rotationSpeed every physics step.
 */
using UnityEngine;

public class PlanetRotation : MonoBehaviour
{
    public float angle = 0.5f;
    public Vector3 rotationSpeed;

    void Start()
    {
    }

    void FixedUpdate()
    {
        transform.Rotate(rotationSpeed, angle);
    }
}
