/*
 * Shows a score that counts up toward the latest value reported by the score controller, or jumps
 * straight to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreView : MonoBehaviour
{
    public ScoreController score;
    public Text scoreText;
    public float countSpeed;

    private float displayedScore;
    private int targetScore;

    void Start()
    {
        score.OnScoreChanged += UpdateScore;
    }

    void Update()
    {
        // Only counts upward, so a lower target leaves the text as it is until JumpToScore. Clamp
        // stops at the target: 95 + 500 × 0.02 = 105 shows as 100.
        if (displayedScore < targetScore)
        {
            displayedScore = Mathf.Clamp(displayedScore + countSpeed * Time.deltaTime, 0, targetScore);
            scoreText.text = ((int)displayedScore).ToString();
        }
    }

    public void UpdateScore(int amount)
    {
        targetScore = amount;
    }

    public void JumpToScore()
    {
        targetScore = score.ScoreAmount;
        displayedScore = targetScore;
        scoreText.text = targetScore.ToString();
    }
}
