using UnityEngine;

/// <summary>
/// The main screen's push of a new item worth using (InfoPushSystem): better gear to put on, or a
/// gift to open. It shows the item's icon and name in its quality colour and a button that equips
/// or uses it (OnClickUse); OnClickClose dismisses it. A new push replaces the one shown.
/// </summary>
public class PushClientItemUI : MonoBehaviour
{
    public UISprite Icon;
    public UISprite FrameIcon;
    public UILabel NameLabel;
    public UILabel ButtonLabel;

    ClientItem item_;

    public void SetClientItem(ClientItem item)
    {
        if (item == null || item.reference == null)
            return;
        item_ = item;
        if (Icon != null)
        {
            Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
            Icon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
        }
        Color color = ItemReference.GetColorByQuality(item.reference.Quality);
        if (FrameIcon != null)
            FrameIcon.color = color;
        if (NameLabel != null)
        {
            NameLabel.text = item.reference.Name;
            NameLabel.color = color;
        }
        if (ButtonLabel != null)
            ButtonLabel.text = ErrorCodes.GetText(item.reference.isEquip ? ErrorCodes.EQUIP_TAKE_EQUIP : ErrorCodes.COMMON_BUTTON_LABEL_USE);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Equips or uses the item from its bag slot; the push closes when the request went out, or when
    /// the item is no longer in the bag. A refusal is shown as a prompt.
    /// </summary>
    void OnClickUse()
    {
        if (item_ == null)
        {
            Close();
            return;
        }
        int index = MainPlayer.Instance.BagGetIndexBySN(item_.sn);
        if (index < 0)
        {
            Close();
            return;
        }
        int result = item_.reference.isEquip ? MainPlayer.Instance.EquipItem(index) : MainPlayer.Instance.BagUseItem(index);
        if (ErrorCodes.IsOK(result))
            Close();
        else
            GameMessgeUI.ShowPrompt(result, false);
    }

    void OnClickClose()
    {
        Close();
    }

    void Close()
    {
        item_ = null;
        gameObject.SetActive(false);
    }
}
