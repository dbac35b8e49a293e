/*
 * Moves its object around a center point. Each LateUpdate it rotates a stored offset about the Z
 * axis, scales it by circleRadius and adds it to the center's position. Speed and radius grow by
 * fixed amounts every frame, which turns the circle into a spiral. The x position is clamped
 * inside the level's width unless bounds are ignored. Start measures the offset from center, so
 * center has to be assigned by then.
 */
using UnityEngine;

public class CircularMovementController : MonoBehaviour, IMovementController
{
    public float circleSpeed;
    public float circleRadius;
    public float cirlceSppeedAcceleration;
    public float circleGrowthSpeed;
    public bool movementEnabled;
    public bool ignoreBounds;
    public Transform center;

    /// <summary>
    /// Offset from the center, taken in Start and rotated each frame. Its length is multiplied by
    /// circleRadius, so an initial offset of (2,0,0) with a radius of 1.5 places the object 3 units
    /// out.
    /// </summary>
    Vector3 movement;
    /// <summary>
    /// Where the center was on the last frame it existed, so the orbit keeps going around that
    /// point after the center object is destroyed.
    /// </summary>
    Vector3 lastCenterPosition;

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
        movement = transform.position - center.position;
        level = GameController.Instance.level;
    }

    public void LateUpdate()
    {
        if (movementEnabled)
        {
            // AngleAxis takes degrees, so circleSpeed is in degrees per second: at 90 with a 0.5 s
            // frame, the offset turns 45 degrees.
            movement = Quaternion.AngleAxis(circleSpeed * Time.deltaTime, Vector3.forward) * movement;
            if (center != null)
            {
                transform.position = center.position + movement * circleRadius;
                lastCenterPosition = center.position;
            } else
            {
                transform.position = lastCenterPosition + movement * circleRadius;
            }

            if(!ignoreBounds)
            {
                // Together with the next check, this keeps x between 3 and level.Width - 3, which
                // is 3 to 109 with a Width of 112.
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
            

            // These are added once per frame rather than scaled by deltaTime.
            circleSpeed += cirlceSppeedAcceleration;
            circleRadius += circleGrowthSpeed;
        }
    }

    private void OnGamePause()
    {
        movementEnabled = false;
    }

    private void OnGameUnpause()
    {
        movementEnabled = true;
    }

    // IMovementController Impl =================================

    public void MovementInput(Vector2 input)
    {
    }

    /// <summary>
    /// The offset taken in Start is measured from whatever center is set at that moment.
    /// </summary>
    public void ApplyOriginTransform(Transform originTransform)
    {
        center = originTransform;
    }
}
