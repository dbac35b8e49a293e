/*
 * Fills the message box in one call: it picks the portrait by index, which must lie within
 * portraits, hands the text to TypeText, sets the subtext and shows or hides the options object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxView : MonoBehaviour
{
    public Image portrait;
    public Sprite[] portraits;
    public TypeText messageText;
    public Text subText;
    public GameObject options;

    public void DisplayMessage(int portraitIndex, string messageText, string subText, bool showOptions)
    {
        portrait.sprite = portraits[portraitIndex];
        this.messageText.SetText(messageText);
        this.subText.text = subText;
        options.SetActive(showOptions);
    }
}
