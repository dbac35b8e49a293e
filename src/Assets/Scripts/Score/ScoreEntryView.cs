/*
 * One row of the score list: Init writes the rank, name and score as text and turns the highlight
 * image on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEntryView : MonoBehaviour
{
    public Text rankText;
    public Text nameText;
    public Text scoreText;
    public Image highlight;

    public void Init(int rank, string playerName, int score, bool highlighted)
    {
        rankText.text = rank.ToString();
        nameText.text = playerName;
        scoreText.text = score.ToString();
        highlight.enabled = highlighted;
    }
}
