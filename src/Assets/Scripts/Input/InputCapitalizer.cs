/*
 * Rewrites the input field's text in upper case when OnInputChanged is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputCapitalizer : MonoBehaviour {

    public InputField input;

    public void OnInputChanged()
    {
        input.text = input.text.ToUpper();
    }
}
