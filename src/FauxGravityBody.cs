using UnityEngine;

/// <summary>
/// Pulls the object toward the planet's centre, keeps it on the planet's surface and turns its up
/// axis away from the centre. All play happens on the z = 0 plane, so z is left as it is.
/// </summary>
public class FauxGravityBody : MonoBehaviour
{
    public bool infinityAtraction;
    [SerializeField] private float gravity = 10f;
    [SerializeField] private float attractionRange = 8f;

    // Bodies this close above the surface still count as standing on it.
    [SerializeField] private float surfaceTolerance = 0.01f;

    private Transform planet;
    private SphereCollider planetCollider;
    private Rigidbody body;
    private SphereCollider ownCollider;

    public bool Grounded { get; private set; }

    void Awake()
    {
        GameObject planetObject = GameObject.FindGameObjectWithTag("Planet");
        if (planetObject != null)
        {
            planet = planetObject.transform;
            planetCollider = planetObject.GetComponent<SphereCollider>();
        }
        body = GetComponent<Rigidbody>();
        ownCollider = GetComponent<SphereCollider>();
    }

    void FixedUpdate()
    {
        if (planet == null)
            return;

        Vector3 position = transform.position;
        Vector3 away = position - planet.position;
        away.z = 0f;
        float distance = away.magnitude;
        away = distance > 0f ? away / distance : transform.up;

        float surface = WorldRadius(planetCollider) + WorldRadius(ownCollider);

        if (distance <= surface + surfaceTolerance)
        {
            // On or inside the planet: put it on the surface and keep only the outward motion.
            Vector3 onSurface = planet.position + away * surface;
            onSurface.z = position.z;
            transform.position = onSurface;

            Vector3 v = body.velocity;
            float inward = Vector3.Dot(v, away);
            if (inward < 0f)
                body.velocity = v - away * inward;

            Grounded = true;
        }
        else
        {
            Grounded = false;
            if (infinityAtraction || distance <= attractionRange)
                body.AddForce(-away * gravity, ForceMode.Acceleration);
        }

        transform.rotation = Quaternion.FromToRotation(transform.up, away) * transform.rotation;
    }

    // A sphere collider's world radius uses the largest axis of the object's scale.
    private static float WorldRadius(SphereCollider sphere)
    {
        if (sphere == null)
            return 0f;
        Vector3 scale = sphere.transform.lossyScale;
        float maxScale = Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
        return sphere.radius * maxScale;
    }
}
