/*
 * Shows a text tip and hides it again on the next left mouse press.
 */
using UnityEngine;

public class VipAwardTips : MonoBehaviour {
    public UILabel contentLabel;

    void Start() {

    }

    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            gameObject.SetActive(false);
        }
    }

    public void show(string s) {
        contentLabel.text = s;
        gameObject.SetActive(true);
    }

}
