using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a message into the Text on this object, one letter every delay seconds of game time.
/// </summary>
public class Typing : MonoBehaviour
{
    public void Typer(string message, float delay)
    {
        StartCoroutine(TypeText(message, delay));
    }

    IEnumerator TypeText(string message, float delay)
    {
        Text text = GetComponent<Text>();
        text.text = "";
        foreach (char letter in message)
        {
            yield return new WaitForSeconds(delay);
            text.text += letter;
        }
    }
}
