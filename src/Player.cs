using UnityEngine;

/// <summary>
/// The kid. It dashes toward a point, has a few dashes that come back on landing and on each
/// collected star, and counts how long it has been off the planet.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(FauxGravityBody))]
public class Player : MonoBehaviour
{
    [SerializeField] private float dashSpeed = 8f;
    [SerializeField] private int maxDashes = 3;

    // While blocked the player can neither dash nor take stars.
    public bool blocked;
    public float timeFlying;

    // A dash ends when the target is this close.
    [SerializeField] private float arriveDistance = 0.1f;

    private Rigidbody body;
    private FauxGravityBody gravityBody;
    private Vector3 startPosition;
    private Quaternion startRotation;

    private int dashesLeft;
    private bool dashing;
    private Vector3 dashTarget;
    private bool dead;
    private bool wasGrounded = true;

    void Awake()
    {
        body = GetComponent<Rigidbody>();
        gravityBody = GetComponent<FauxGravityBody>();
        startPosition = transform.position;
        startRotation = transform.rotation;
        dashesLeft = maxDashes;
    }

    void Update()
    {
        if (gravityBody.Grounded)
            timeFlying = 0f;
        else
            timeFlying += Time.deltaTime;
    }

    void FixedUpdate()
    {
        bool grounded = gravityBody.Grounded;
        bool landed = grounded && !wasGrounded;
        wasGrounded = grounded;

        if (landed)
            RecoverDash();

        if (!dashing)
            return;

        Vector3 toTarget = dashTarget - transform.position;
        // One fixed step covers dashSpeed * deltaTime, so a closer target counts as reached.
        bool arrived = toTarget.magnitude <= Mathf.Max(arriveDistance, dashSpeed * Time.deltaTime);
        // A dash aimed into the ground cannot go on either.
        bool blockedByGround = grounded && Vector3.Dot(toTarget, transform.up) <= 0f;

        if (arrived || landed || blockedByGround)
            Stop();
        else
            body.velocity = toTarget.normalized * dashSpeed;
    }

    public void DashToPosition(Vector3 target)
    {
        if (blocked || dead || dashesLeft <= 0)
            return;
        // A dash below the horizon cannot leave the ground, so it is not spent.
        if (gravityBody.Grounded && Vector3.Dot(target - transform.position, transform.up) <= 0f)
            return;

        dashesLeft--;
        dashTarget = target;
        dashing = true;
        body.velocity = (target - transform.position).normalized * dashSpeed;
    }

    public void RecoverDash()
    {
        if (dashesLeft < maxDashes)
            dashesLeft++;
    }

    public void Stop()
    {
        dashing = false;
        body.velocity = Vector3.zero;
    }

    public void Die()
    {
        dead = true;
        Stop();
    }

    public void Reset()
    {
        transform.position = startPosition;
        transform.rotation = startRotation;
        Stop();
        dead = false;
        blocked = true;
        dashesLeft = maxDashes;
        timeFlying = 0f;
        wasGrounded = true;
    }

    // Lets the player take stars again.
    public void Unblock()
    {
        blocked = false;
    }
}
