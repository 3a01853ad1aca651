/*
 * Passes a CD key typed into the input label to MainPlayer.ChangeCDKeyCard, and clears the label
 * whenever the window is disabled.
 */
using UnityEngine;

public class CDKeyUI : MonoBehaviour
{
    public UILabel lblInput;

    void OnDisable()
    {
        Debug.Log("CDKeyUI OnDisable()");
        lblInput.text = string.Empty;
    }

    void Close()
    {
        this.gameObject.SetActive(false);
    }

    void OnChangeCDKey()
    {
        // A missing label or empty text is ignored, so no request is sent.
        if (lblInput && !string.IsNullOrEmpty(lblInput.text))
        {
            LOG.Trace("领取CDKey");
            MainPlayer.Instance.ChangeCDKeyCard(lblInput.text);
        }
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowID.ID_CDKEY);
    }
}
