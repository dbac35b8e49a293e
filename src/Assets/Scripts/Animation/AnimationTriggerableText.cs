/*
 * Replaces the text of textBox with the given string when WriteText is called.
 */
using UnityEngine.UI;
using UnityEngine;

public class AnimationTriggerableText : MonoBehaviour {

    public Text textBox;

    public void WriteText(string text){
        textBox.text = text;
    }
}
