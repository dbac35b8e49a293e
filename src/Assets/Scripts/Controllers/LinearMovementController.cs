/*
 * Moves its object in whole-unit steps. MovementInput adds speed times input into an accumulator.
 * Each LateUpdate takes an integer step from the accumulator with VectorUtils.ClampVector,
 * subtracts it, and moves by it, so any remainder carries over to later frames. A nonzero
 * constantInput is fed in every frame, and speeds grow by the accelerations every frame. x is
 * clamped to the level width unless bounds are ignored. ApplyOriginTransform points the speeds
 * along a spawn origin's up direction.
 */
using UnityEngine;

public class LinearMovementController : MonoBehaviour, IMovementController
{
    public float speedX;
    public float speedY;
    public float accelerationX;
    public float accelerationY;
    public Vector2 constantInput;
    public bool movementEnabled;
    public bool ignoreBounds;

    /// <summary>
    /// Pending movement not yet applied. Whole-unit steps are taken out of it, and the rest waits
    /// for later frames.
    /// </summary>
    Vector3 movement;
    LevelController level;

    public bool MovementEnabled
    {
        get { return movementEnabled; }
        set { movementEnabled = value; }
    }

    public bool IgnoreBounds
    {
        get { return ignoreBounds; }
        set { ignoreBounds = value; }
    }

    public void Start()
    {
        movementEnabled = true;
        level = GameController.Instance.level;
    }

    private void LateUpdate()
    {
        if (movementEnabled)
        {
            if (constantInput != Vector2.zero)
            {
                MovementInput(constantInput);
            }

            // Components within 0.01 of zero are zeroed so tiny leftovers don't linger.
            movement.x = Mathf.Abs(movement.x) <= 0.01 ? 0 : movement.x;
            movement.y = Mathf.Abs(movement.y) <= 0.01 ? 0 : movement.y;

            Vector3Int increment = VectorUtils.ClampVector(movement);
            // The object moves only once the step is at least one unit long; smaller amounts keep
            // accumulating.
            if (increment.magnitude >= 1)
            {
                movement -= increment;
                if (increment != Vector3Int.zero)
                {
                    // ClampVector returns a Vector3Int here, so the new position lies on
                    // whole-number coordinates.
                    transform.position = VectorUtils.ClampVector(transform.position) + increment;
                }

                // Together with the next check, this keeps x between 3 and level.Width - 3.
                if(!ignoreBounds)
                {
                    if (transform.position.x < 3)
                    {
                        transform.position = new Vector3(3, transform.position.y, transform.position.z);
                    }
                }

                if (!ignoreBounds)
                {
                    if (transform.position.x > level.Width - 3)
                    {
                        transform.position = new Vector3(level.Width - 3, transform.position.y, transform.position.z);
                    }
                }
            }

            // Added once per frame, not scaled by deltaTime.
            speedX += accelerationX;
            speedY += accelerationY;
        }
    }
    private void OnGamePause()
    {
        MovementEnabled = false;
    }

    private void OnGameUnpause()
    {
        MovementEnabled = true;
    }

    // IMovementController Impl =================================

    public void MovementInput(Vector2 input)
    {
        // Input is dropped while movement is disabled, so nothing builds up during a pause.
        if (movementEnabled)
        {
            movement.x += speedX * input.x;
            movement.y += speedY * input.y;
        }
    }

    public void ApplyOriginTransform(Transform originTransform)
    {
        // Scales each speed by the matching component of the origin's up direction. Speeds of 10
        // and 10 with up = (0,-1) become 0 and -10. Repeated calls multiply again.
        Vector2 dir = originTransform.up.normalized;
        speedX *= dir.x;
        speedY *= dir.y;
    }
}
