/*
 * Disables a button by toggling its collider, which blocks clicks, and either greys its non-label
 * widgets or hides all of them.
 */
using UnityEngine;

public class DisAbleButton : MonoBehaviour
{
    public UIWidget[] Widgets;
    public BoxCollider bc;

    public void SetEnabled(bool enable)
    {
        // The collider's enabled flag stands for the current state, so repeating a state does
        // nothing. SetEnabled and SetActive share this flag, so SetActive(false) after
        // SetEnabled(false) is skipped.
        if (Widgets == null || Widgets.Length == 0 || !bc || bc.enabled == enable)
            return;
        for (int i = 0; i < Widgets.Length; i++)
        {
            // Labels keep their colour; only other widgets are greyed.
            if (Widgets[i] is UILabel)
                continue;
            Widgets[i].color = enable ? Color.white : Color.gray;
        }
        bc.enabled = enable;
    }

    public void SetActive(bool enable) {
        if (Widgets == null || Widgets.Length == 0 || !bc || bc.enabled == enable)
            return;
        for (int i = 0; i < Widgets.Length; i++) {
            Widgets[i].enabled = enable;
        }
        bc.enabled = enable;
    }
}
