using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bottle of the palace-treasure mini game (SlideBottleUI), holding itemCount pieces of the item
/// itemRefId. In the slide phase the player's figure, whose collider is on only then, breaks the
/// bottles it touches, and each broken bottle drops its item. ChangeBottleState starts the select
/// phase: the bottles left whole are put away and the hint points at the first dropped item; a
/// dropped item clicked while the select time runs is taken, joins the game's rewards and is sent to
/// the server for the bag.
/// </summary>
public class SlideBottleOper : MonoBehaviour
{
    public int itemRefId;
    public int itemCount = 1;
    /// <summary>The whole bottle.</summary>
    public GameObject Bottle;
    /// <summary>The dropped item.</summary>
    public UISprite ItemIcon;

    enum State
    {
        Whole,
        Dropped,
        Taken,
    }

    static readonly List<SlideBottleOper> bottles_ = new List<SlideBottleOper>();

    State state_ = State.Whole;
    bool selecting_ = false;

    /// <summary>The dropped items not yet taken.</summary>
    public static int GetDropItemCount()
    {
        int n = 0;
        foreach (SlideBottleOper b in bottles_)
        {
            if (b.state_ == State.Dropped)
                ++n;
        }
        return n;
    }

    /// <summary>Turns the bottles from the slide phase to the select phase.</summary>
    public static void ChangeBottleState()
    {
        bool hinted = false;
        foreach (SlideBottleOper b in bottles_)
        {
            b.selecting_ = true;
            if (b.state_ == State.Whole && b.Bottle != null)
                b.Bottle.SetActive(false);
            if (b.state_ == State.Dropped && !hinted)
            {
                hinted = true;
                Vector3 pos = b.transform.localPosition;
                SlideBottleUI.SetSelectGuidePos(pos.x, pos.y);
            }
        }
    }

    /// <summary>Every game starts with the bottles whole.</summary>
    void OnEnable()
    {
        state_ = State.Whole;
        selecting_ = false;
        if (Bottle != null)
            Bottle.SetActive(true);
        ShowItem(false);
        bottles_.Add(this);
    }

    void OnDisable()
    {
        bottles_.Remove(this);
    }

    void OnTriggerEnter(Collider other)
    {
        if (state_ != State.Whole || selecting_ || !SlideBottleUI.GetSlideCd())
            return;
        state_ = State.Dropped;
        if (Bottle != null)
            Bottle.SetActive(false);
        ShowItem(true);
    }

    void OnClick()
    {
        if (state_ != State.Dropped || !selecting_ || !SlideBottleUI.GetSelectCd())
            return;
        ItemReference item = Global.item_mgr.GetReference(itemRefId);
        state_ = State.Taken;
        ShowItem(false);
        if (item == null)
            return;
        SlideBottleUI.SelectData data = new SlideBottleUI.SelectData();
        data.itemRef = item;
        data.Index = bottles_.IndexOf(this);
        data.count = itemCount;
        SlideBottleUI.AddRewardItem(data);
        using (MsgPacket.PalaceTreasureMsg msg = new MsgPacket.PalaceTreasureMsg())
        {
            msg.Pick(itemRefId, itemCount);
            msg.Send();
        }
    }

    void ShowItem(bool show)
    {
        if (ItemIcon == null)
            return;
        ItemIcon.gameObject.SetActive(show);
        ItemReference item = show ? Global.item_mgr.GetReference(itemRefId) : null;
        if (item != null)
        {
            ItemIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.IconFile));
            ItemIcon.spriteName = UIManager.GetUISprintname(item.IconFile);
        }
    }
}
