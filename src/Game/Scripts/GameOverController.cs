/*
 * Shows the game-over panel when "playerDestroyed" fires, and resumes play after a rewarded ad.
 * OnGameOver marks the level over and offers the ad only if one is loaded and this level has not
 * been rewarded yet. It then pauses every object. Update polls the ad controller's reward flag
 * each frame to undo all of that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    public ModalDisplayController gameOverScreen;
    public ScoreView finalScoreView;
    public Animator anim;
    public GameObject adText;
    public AdController adController;

    public void OnEnable()
    {
        SingletonMonoBehaviour<EventController>.Instance.StartListening("playerDestroyed", OnGameOver);
    }

    public void OnDisable()
    {
        SingletonMonoBehaviour<EventController>.Instance?.StopListening("playerDestroyed", OnGameOver);
    }

    public void OnGameOver()
    {
        GameController.Instance.level.isGameOver = true;
        ShowAdText(adController.isLoaded && !GameController.Instance.level.wasRewarded);
        anim.SetTrigger("show");
        GameController.Instance?.BroadcastToAll("OnGamePause");
    }

    private void Update()
    {
        if (adController.isRewarded)
        {
            GameController.Instance.BroadcastToAll("OnGameUnpause");
            anim.SetTrigger("hide");
            gameOverScreen.isVisible = false;
            GameController.Instance.level.wasRewarded = true;
            GameController.Instance.level.Continue();
            // Reset last so the continue runs once per reward; left set, Update would continue the
            // level again every frame.
            adController.isRewarded = false;
        }
    }

    public void ShowAdText(bool isVisible)
    {
        adText.SetActive(isVisible);
    }

    public void ShowGameOverScreen()
    {
        gameOverScreen.isVisible = true;
        finalScoreView.JumpToScore();
    }
}
