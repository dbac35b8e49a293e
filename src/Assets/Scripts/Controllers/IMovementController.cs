/*
 * Declares the two calls a mover takes: a 2D movement input and an origin Transform.
 */
using UnityEngine;

public interface IMovementController
{
    void MovementInput(Vector2 input);
    void ApplyOriginTransform(Transform originTransform);
}
