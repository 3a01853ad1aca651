/*
 * Shows the server-open gift icon when activity reference 20 exists and OpenSrvGiftIsOpen is true.
 * The tr object acts as the mark: Show lights it when a gift can be claimed for OSGPassDay, and
 * receiving a gift turns it off. Awake hides the icon first, then subscribes and checks.
 */
using UnityEngine;

public class SrvOpenGiftIcon : RewardType
{
    public UIGrid iconGrid;
    public TweenRotation tr;

    void Awake()
    {
        Hide();
        MainPlayer.OpenServerGiftEvent += OnRcvdGift;
        CheckShow();
    }

    void OnDestroy()
    {
        MainPlayer.OpenServerGiftEvent -= OnRcvdGift;
    }

    void CheckShow()
    {
        ActivityReference reference = Global.activity_mgr.GetReference(20);
        if (reference != null && MainPlayer.Instance.OpenSrvGiftIsOpen)
            Show();
        else
            Hide();
    }

    void OnRcvdGift()
    {
        // Only the mark is turned off; the icon stays visible.
        tr.gameObject.SetActive(false);
    }

    void OnClick()
    {
        ServerOpenGiftUI.OpenUI();
    }

    public void Show()
    {
        Target.SetActive(true);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
        if (MainPlayer.Instance.CanGetOpenServerGift(MainPlayer.Instance.OSGPassDay))
        {
            tr.gameObject.SetActive(true);
        }
        else
        {
            tr.gameObject.SetActive(false);
        }
    }

    public void Hide()
    {
        Target.SetActive(false);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    public override bool ShowMark()
    {
        return tr.gameObject.activeSelf && Target.activeSelf;
    }
}
