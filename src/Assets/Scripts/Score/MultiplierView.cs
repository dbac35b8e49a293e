/*
 * Displays the multiplier from the ScoreController on the same GameObject as two digits: 3 shows
 * x03 and 12 shows x12.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplierView : MonoBehaviour {

    public Text multiplyerText;
    private int multiplyer;
    void Start () {
        GetComponent<ScoreController>().OnMultiplyerChanged += UpdateMultiplyerText;
        multiplyer = 1;
    }
	
    public void UpdateMultiplyerText(int amount)
    {
        multiplyerText.text = string.Format("x{0:00}",amount);
    }
}
