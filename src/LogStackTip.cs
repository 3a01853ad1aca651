/*
 * Popup that shows the full text and stack of one log row; its scroll area is reset to a fixed
 * start each time new text arrives.
 */
using UnityEngine;

public class LogStackTip : MonoBehaviour
{
    public UILabel label;
    public UIDraggablePanel dragPanel;

    // Use this for initialization
    void Start()
    {

    }

    public void SetStack(string stack)
    {
        label.text = stack;
        if (dragPanel.panel)
        {
            dragPanel.ResetPos();
            dragPanel.transform.localPosition = new Vector3(-243.31f, 221.18f, -1f);
            dragPanel.panel.clipRange = new Vector4(289.21f, -171.3f, 580f, 360f);
        }
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
