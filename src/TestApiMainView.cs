/*
 * Writes a result string into a UI Text field assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestApiMainView : MonoBehaviour
{
    [SerializeField]
    private Text resultText;

    public void SetResultText (string text)
    {
        this.resultText.text = text;
    }

}
