/*
 * Holds one log row's full text and, when the mouse is released, shows it in the shared stack
 * popup.
 */
using UnityEngine;

public class LogPreSuffix : MonoBehaviour
{
    public LogStackTip stackTip;
    private string _stack;

    public string stack
    {
        set
        {
            _stack = value;
        }
    }

    public string clipboardData;

    void OnMouseUp()
    {
        stackTip.SetStack(_stack);
        stackTip.gameObject.SetActive(true);
    }
}
