/*
 * Handles touch input for the shared Cursor on Android and removes itself on other platforms. Each
 * LateUpdate, unless a click was already processed or the game is paused, walks every touch. A new
 * touch sphere-casts into the scene and starts shooting when it lands on an enemy, dashes when it
 * misses the planet, and reports moon hits. Moving or held touches from the shooting finger re-aim
 * and pick a target, and lifting that finger stops shooting. TraceSphereCast fills vHit,
 * rayCastHit and worldTouchPosition, which the tag checks then read, so it must run first for each
 * touch.
 */
using UnityEngine;

public class TouchCursor : Cursor
{
    public LayerMask raycastMask;
    /// <summary>
    /// Finger id of the touch that started shooting; only that finger re-aims or ends the shot.
    /// </summary>
    private int shootTouchId;

    private Vector3 worldTouchPosition, virtualPosition;
    private bool rayCastHit;
    private Enemy enemyHitted;
    private RaycastHit vHit;

    public override void Awake()
    {
        if (Application.platform != RuntimePlatform.Android)
            Destroy(this);
        else
            base.Awake();
    }

    private void LateUpdate()
    {
        // A click already handled elsewhere skips this whole frame; the flag is cleared at the end
        // either way.
        if (Input.touchCount > 0 && !alreadyProcessedClick && !paused)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {

                Touch touch = Input.GetTouch(i);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        TraceSphereCast(touch.position);
                        // Only one finger shoots at a time; a second finger on an enemy while
                        // shooting falls through to the dash check instead.
                        if (!isShooting && EnemyTouch())
                        {
                            AimCursorToPosition(CalculateWorldPosition(touch.position));
                            shootTouchId = touch.fingerId;
                            isShooting = true;
                            Shooting(enemyHitted);
                        }
                        else if (!PlanetTouch())
                            Dash(CalculateWorldPosition(touch.position));

                        if (MoonTouch())
                        {
                            MoonTouched();
                        }

                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        TraceSphereCast(touch.position);
                        // Other fingers' moves are ignored for aiming but can still touch the moon
                        // below.
                        if (isShooting && touch.fingerId == shootTouchId)
                        {
                            virtualPosition = CalculateWorldPosition(touch.position);
                            AimCursorToPosition(virtualPosition);
                            ShootBestTarget(false);
                        }

                        if (MoonTouch())
                        {
                            MoonTouched();
                        }
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        if (touch.fingerId == shootTouchId)
                        {
                            StopShooting();
                            isShooting = false;
                        }
                        break;
                }
            }
        }
        alreadyProcessedClick = false;
    }

    //Redirecting the shoot when dragging over an enemy
    private void ShootBestTarget(bool newClick)
    {
        if (EnemyTouch())
            Shooting(enemyHitted);
        else
        {
            Enemy enemy = GetEnemyOnSight();
            if (!newClick && enemy != null)
                Shooting(enemy);
            else if (rayCastHit)
                Shooting(worldTouchPosition);
            else
                Shooting(virtualPosition);
        }
    }

    //Calculates the position in the game world to which the touch point corresponds
    private Vector3 CalculateWorldPosition(Vector3 touchPosition)
    {
        Vector3 pos = touchPosition;
        // Screen z is the distance from the camera, so the negated camera z puts the result on the
        // world plane z = 0 when the camera faces along the z axis.
        pos.z = -Camera.main.transform.position.z;
        return Camera.main.ScreenToWorldPoint(pos);
    }

    //Trace a spherecast to the clicked position to check if we are raycasting to any collider
    private bool TraceSphereCast(Vector3 touchPosition)
    {
        Ray vRayCast = Camera.main.ScreenPointToRay(touchPosition);
        // A 0.2 radius sphere cast up to 10 units, limited to raycastMask, so a touch near an
        // object's edge still counts.
        if (Physics.SphereCast(vRayCast.origin, 0.2f, vRayCast.direction, out vHit, 10, raycastMask))
        {
            rayCastHit = true;
            worldTouchPosition = vHit.point;
        }
        else
            rayCastHit = false;
        return false;
    }

    private bool EnemyTouch()
    {
        if (rayCastHit)
        {
            // Only the first collider the cast hits is tested, so an enemy behind another object
            // is not found.
            if (vHit.transform.tag == "Enemy")
            {
                enemyHitted = vHit.transform.gameObject.GetComponent<Enemy>();
                return true;
            }
        }
        return false;
    }

    private bool MoonTouch()
    {
        if (rayCastHit)
        {
            if (vHit.transform.tag == "Moon")
                return true;
        }
        return false;
    }

    private bool PlanetTouch()
    {
        if (rayCastHit)
        {
            if (vHit.transform.tag == "Planet")
                return true;
        }
        return false;
    }

    public override bool CheckSingleClick()
    {
        if (alreadyProcessedClick)
        {
            // Clears the flag here too, so a click consumed once is reported as no click only
            // once.
            alreadyProcessedClick = false;
            return false;
        }
        // Only a finger that has just landed counts, so a held finger is one click.
        return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
    }
}
