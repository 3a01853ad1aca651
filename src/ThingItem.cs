/*
 * Slot that shows an item icon, a quality-colored background and an optional count, and opens the
 * item's tip on click through ActivitysUI.ShowItemTips. Both SetItemInfor overloads store the
 * ClientItem that tip uses; Clear hides the icon, empties the count and resets the background.
 */
using UnityEngine;
using ProtoBuf;

public class ThingItem : MonoBehaviour
{
    public UISprite bg_;
    public UISprite Icon_;
    public UILabel countLabel_;

    public bool isClicked = false;

    ClientItem clientItem_;

    void Start()
    {

    }

    void OnClick()
    {
        if (clientItem_ != null)
        {
            ActivitysUI.ShowItemTips(clientItem_);
        }
    }


    /// <summary>
    /// With a reference, a ClientItem is created from its ID and count; a null reference clears the
    /// slot. isEncode picks GlobalFun.CountFormat over the plain number for the count text.
    /// </summary>
    public void SetItemInfor(ItemReference item = null, int count = 1, bool isEncode = false)
    {
        if (item != null)
        {
            clientItem_ = ClientItem.Create((int)item.ID, count);
            bg_.color = ItemReference.GetColorByQuality(item.Quality);
            if (!Icon_.gameObject.activeInHierarchy)
                Icon_.gameObject.SetActive(true);
            Icon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.IconFile));
            Icon_.spriteName = UIManager.GetUISprintname(item.IconFile);
            if (countLabel_ != null)
            {
                if (!countLabel_.gameObject.activeInHierarchy)
                    countLabel_.gameObject.SetActive(true);
                if (isEncode == false)
                {
                    countLabel_.text = count.ToString();
                }
                else
                {
                    countLabel_.text = GlobalFun.CountFormat(count);
                }
            }

        }
        else
        {
            Clear();
        }
    }

    public void SetItemInfor(ClientItem item)
    {
        // A null item leaves the slot unchanged; this overload does not touch the count label, so
        // text from an earlier call stays.
        if (item == null)
            return;
        clientItem_ = item;
        bg_.color = ItemReference.GetColorByQuality(item.quality);
        if (!Icon_.gameObject.activeInHierarchy)
            Icon_.gameObject.SetActive(true);
        Icon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
        Icon_.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
    }


    public void Clear()
    {
        if (Icon_.gameObject.activeInHierarchy)
            Icon_.gameObject.SetActive(false);
        if (countLabel_ != null)
        {
            countLabel_.text = string.Empty;
        }
        clientItem_ = null;
        bg_.color = Color.white;
    }
}
