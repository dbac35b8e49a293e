using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs an enemy through AIState assets. Each frame while aiEnabled, it runs the current state's
/// update. TransitionToState runs the end actions, swaps the state, runs the start actions and
/// resets the in-state timer. The game's pause broadcasts toggle aiEnabled.
/// </summary>
public class AIStateController : MonoBehaviour
{
    public AIState currState;
    /// <summary>
    /// Sentinel state: passing it to TransitionToState means staying in the current state.
    /// </summary>
    public AIState remainState;
    public Ship enemyStats;
    public List<WeaponController> weaponController;
    public Transform followTarget;

    // invisibles
    [HideInInspector] public IMovementController movementController;
    [HideInInspector] public Transform playerTransform;
    [HideInInspector] public Vector2 lastMotionInput;
    [HideInInspector] public float timeInState;

    public bool aiEnabled = true;

    public void Start()
    {
        lastMotionInput = new Vector2(0, -1);
        movementController = GetComponent<IMovementController>();
        playerTransform = GameController.Instance.level.Player;
    }

    public void Update()
    {
        if (aiEnabled)
        {
            currState.UpdateState(this);
        }
    }

    public void TransitionToState(AIState nextState)
    {
        if (nextState != remainState)
        {
            currState.EndState(this);        // preform existing AI state's end actions
            currState = nextState;           // set current AI state to given AI state
            currState.StartState(this);      // preform given AI state's start actions
            OnExitState();
        }
    }

    public bool CheckIfCountDownElapsed(float duration)
    {
        // The timer only grows when checked, so two time checks in one frame add deltaTime twice.
        timeInState += Time.deltaTime;

        return (timeInState >= duration);
    }

    void OnExitState()
    {
        timeInState = 0;
    }

    void OnGamePause()
    {
        aiEnabled = false;
    }

    void OnGameUnpause()
    {
        aiEnabled = true;
    }
}
