/*
 * Reusable confirm dialog: show sets the close button, title and text and activates it, while OnOk
 * and OnCancel hide it before raising OKEvent or CancelEvent.
 */
using System;
using UnityEngine;

public class DialogPanel : MonoBehaviour
{
    public event System.Action OKEvent;
    public event System.Action CancelEvent;
    //对话框结果

    public bool showCloseButton = false;

    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public GameObject closeButton;

    public void show(string title = "提示", string des = "无")
    {
        if (null != closeButton)
        {
            closeButton.SetActive(showCloseButton);
        }
        titleLabel.text = title;
        descriptionLabel.text = des;
        this.gameObject.SetActive(true);
    }

    public void close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closing before the event is raised lets a handler call show again without being hidden
    /// afterwards.
    /// </summary>
    public void OnOk()
    {
        close();
        if (null != OKEvent)
        {
            OKEvent();
        }
    }

    public void OnCancel()
    {
        close();
        if (null != CancelEvent)
        {
            CancelEvent();
        }
    }
}
