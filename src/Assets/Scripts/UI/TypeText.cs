/*
 * Types text into textBox one character every 0.05 s. SetText clears the box and stops any running
 * typing coroutine before it starts the new one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TypeText : MonoBehaviour
{
    public Text textBox;
    private int currentlyDisplayingText = 0;
    private Coroutine currentRoutine;

    public void SetText(string text)
    {
        textBox.text = string.Empty;

        if(currentRoutine != null)
        {
            StopCoroutine(currentRoutine);
        }

        currentRoutine = StartCoroutine(AnimateText(text));
    }

    IEnumerator AnimateText(string text)
    {    
        // Runs Length + 1 steps from empty to full: Hi shows empty, then H, then Hi, taking about
        // 0.15 s in all.
        for (int i = 0; i < (text.Length + 1); i++)
        {
            textBox.text = text.Substring(0, i);
            yield return new WaitForSeconds(.05f);
        }

    }
}
