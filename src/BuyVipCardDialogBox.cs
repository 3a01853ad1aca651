/*
 * Shows a title in a label and can hide its own dialog object.
 */
using UnityEngine;

public class BuyVipCardDialogBox : MonoBehaviour {
    public UILabel dialogTitle;

    private void close() {
        gameObject.SetActive(false);
    }

    public void SetTitle(string title) {
        dialogTitle.text = title;
    }
}
