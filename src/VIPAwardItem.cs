/*
 * Displays one VIP reward slot: SetItemAward looks up the item reference, sets icon and count and
 * shows the slot, or hides it for a null reward; a click opens a tip for that item.
 */
using UnityEngine;

public class VIPAwardItem : MonoBehaviour 
{
    public UISprite icon;
    public UILabel countLabel;

    ItemReference itemRef;
    int _count;

    void OnDestroy() {
        itemRef = null;
    }

    public void SetItemAward(OneVipDayItemReward reward) 
    {
        if (reward!=null)
	    {
            itemRef = Global.item_mgr.GetReference(reward.id);
            this.SetIcon(UIManager.GetUISprintname(itemRef.IconFile));
            this.SetCount(reward.count);
            Show();
        }
        else
        {
            this.Hide();
        }
	}

    public void SetIcon(string spriteName)
    {
        icon.spriteName = spriteName;
        icon.gameObject.SetActive(true);
    }

    public void SetCount(int count){
        _count = count;
        // A count of zero or less leaves the label blank, but the stored _count is still what
        // OnClick passes on.
        if (count > 0)
        {
            countLabel.text = count.ToString();
        }
        else 
        {
            countLabel.text = string.Empty;
        }
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        countLabel.text = string.Empty;
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    void OnClick()
    {
        // itemRef is set only by SetItemAward, so a click needs a non-null reward to have been set
        // first.
        MianFaceUI.ShowTip((int)itemRef.ID, _count, Input.mousePosition);
    }
}
