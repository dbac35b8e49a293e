/*
 * Turns keyboard and d-pad input into player movement each frame and exposes fire methods for the
 * primary weapon and the equipment. On "playerSpawned" it looks up the player's
 * LinearMovementController, its child WeaponController and its EquipmentController. Movement and
 * shooting need that event to have fired first.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using StardustHyperdrive.Controllers;

public class InputController : MonoBehaviour
{
    public IMovementController movementController;
    public WeaponController laserController;
    public StardustHyperdrive.Controllers.EquipmentController equipmentManager;
    float lastLTInput = 0;
    Vector2 directionalInput;

    public void OnEnable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StartListening("playerSpawned", Setup);
    }

    public void OnDisable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StopListening("playerSpawned", Setup);
    }

    public void Start()
    {
        directionalInput = new Vector2();
    }

    private void Setup()
    {
        movementController = GameController.Instance.level.Player.GetComponent<LinearMovementController>();
        laserController = GameController.Instance.level.Player.GetComponentInChildren<WeaponController>();
        equipmentManager = GameController.Instance.level.Player.GetComponent<EquipmentController>();
    }

    void Update()
    {
        // Reset each frame. With no key held no input is sent, so the movement controller keeps
        // whatever it last received.
        directionalInput = Vector2.zero;

        if (Input.GetKey(KeyCode.A) || Input.GetAxis("DPadHor") < 0)
        {
            MoveLeft();
        }

        // Checked after left, so holding both sends -1 and then 1, and right wins.
        if (Input.GetKey(KeyCode.D) || Input.GetAxis("DPadHor") > 0)
        {
            MoveRight();
        }
    }

    public void MoveLeft()
    {
        directionalInput.x = -1;
        movementController.MovementInput(directionalInput);
    }

    public void MoveRight()
    {
        directionalInput.x = 1;
        movementController.MovementInput(directionalInput);
    }

    public void ShootPrimary()
    {
        laserController.FireWeapon();
    }

    public void ShootSecondary()
    {
        equipmentManager.Use();
    }
}
