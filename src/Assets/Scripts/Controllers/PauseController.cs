/*
 * Toggles pause with Escape. Pausing broadcasts OnGamePause to all objects through GameController
 * and shows the pause menu. Unpausing broadcasts OnGameUnpause and hides the menu.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
    public ModalDisplayController pauseMenu;

    bool isPaused;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused)
        {
            Pause();
        } else if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
            Unpause();
        }
    }

    public void Pause()
    {
        GameController.Instance.BroadcastToAll("OnGamePause");
        pauseMenu.isVisible = true;
        isPaused = true;
    }

    public void Unpause()
    {
        GameController.Instance.BroadcastToAll("OnGameUnpause");
        pauseMenu.isVisible = false;
        isPaused = false;
    }
}
