using UnityEngine;

/// <summary>
/// Desktop mouse input. The left button aims and shoots, and the right button dashes.
/// </summary>
public class MouseCursor : Cursor
{ //only on desktop
    public LayerMask raycastMask;

    private Vector3 worldClickedPosition;
    private Vector3 virtualPosition;
    private bool rayCastHit;

    RaycastHit vHit;

    private Enemy enemyHitted;

    public override void Awake() {
        // Removed on Android, where this mouse driver is not used.
        if (Application.platform == RuntimePlatform.Android) {
            Destroy(this);
        } else {
            base.Awake();
        }
    }

    private void LateUpdate()
    {
        // A click that a UI button already took this frame is ignored here.
        if(!alreadyProcessedClick && !paused)
        {
            virtualPosition = CalculateWorldPosition(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))
            { //When you just clicked
                AimCursorToPosition(virtualPosition);
                // Runs before ShootBestTarget, which reads rayCastHit, vHit and
                // worldClickedPosition set by this call.
                TraceSphereCast(Input.mousePosition);
                ShootBestTarget(true);

                if (MoonTouch()) {
                    MoonTouched();
                }
            }
            else if (Input.GetMouseButton(0))
            {//While you are pressing
                AimCursorToPosition(virtualPosition);
                TraceSphereCast(Input.mousePosition);
                ShootBestTarget(false);
            }
            else if (Input.GetMouseButtonUp(0))
            {//When you leave the click
                StopShooting();
            }
            // A right click on a Planet does not dash.
            if (Input.GetMouseButtonDown(1)) {
                TraceSphereCast(Input.mousePosition);
                if (!PlanetTouch()) {
                    Dash(virtualPosition);
                }
            }
        }

        // Cleared every frame so a consumed click only blocks the frame it happened in.
        alreadyProcessedClick = false;
    }

    /// <summary>
    /// Decides if the shoting is getting used with a ray cast hit or with the aiming reticle
    /// </summary>
    private void ShootBestTarget(bool newClick)
    {
        // An enemy under the pointer always wins. Otherwise a held button locks on to the enemy in
        // sight, while a fresh click shoots at the clicked point.
        if (EnemyTouch())
        {
            Shooting(enemyHitted);
        }
        else
        {
            Enemy enemyToShoot = GetEnemyOnSight();
            if (!newClick && enemyToShoot != null)
            {
                Shooting(enemyToShoot);
            }
            else
            {
                if (rayCastHit)
                {
                    Shooting(worldClickedPosition);
                }
                else
                {
                    Shooting(virtualPosition);
                }
            }
        }
    }

    /// <summary>
    /// Pass an screen position and it passes back the world position
    /// </summary>
    private Vector3 CalculateWorldPosition(Vector3 clickPosition)
    {
        Vector3 mousePosition = clickPosition;
        // The depth passed in is the camera's distance to the z = 0 plane, so with the camera at z
        // = -10 the point lands on z = 0.
        mousePosition.z = -Camera.main.transform.position.z;

        return Camera.main.ScreenToWorldPoint(mousePosition);
    }

    /// <summary>
    /// Pass an screen position and it process if the cast hits a collider or not. In case of a hit, it stores the world coordinates in worldClickedPosition
    /// </summary>
    private void TraceSphereCast(Vector3 clickPosition)
    {
        Ray checkerRay = Camera.main.ScreenPointToRay(clickPosition);

        // A 0.2-radius sphere makes small targets easier to hit. Only colliders in raycastMask
        // within 10 units count.
        if (Physics.SphereCast(checkerRay.origin, 0.2f, checkerRay.direction, out vHit, 10, raycastMask))
        {
            rayCastHit = true;
            worldClickedPosition = vHit.point;
        }
        else
        {
            rayCastHit = false;
        }
    }

    private bool EnemyTouch()
    {
        if (rayCastHit && vHit.transform.tag == "Enemy")
        {
            enemyHitted = vHit.transform.gameObject.GetComponent<Enemy>();
            return true;
        }
        else
        {
            return false;
        }
    }

    private bool MoonTouch() {
        if (rayCastHit && vHit.transform.tag == "Moon") {
            return true;
        } else {
            return false;
        }
    }

    private bool PlanetTouch() {
        if (rayCastHit && vHit.transform.tag == "Planet") {
            return true;
        } else {
            return false;
        }
    }

    public override bool CheckSingleClick()
    {
        // Reading the flag consumes it, so a click handled by a button is reported at most once.
        if (alreadyProcessedClick == true)
        { //A BUTTON ALREADY PROCESSED THE INPUT
            alreadyProcessedClick = false; //ResetInput
            return false;
        }
        else
        {
            return Input.GetMouseButtonDown(0);
        }
    }
}
