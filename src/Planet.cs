/*
 * Exposes the assigned decorations transform as the planet's rotating surface.
 */
using UnityEngine;

public class Planet : MonoBehaviour
{

    [SerializeField] private Transform decorations;

    public Transform PlanetRotatingSurface
    {
        get { return decorations; }
    }

}
