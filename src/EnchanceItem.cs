/*
 * One selectable entry in an item list; it holds a ClientItemWithIndex and mirrors it on a bag
 * slot and a name label. Selection is single across all instances through the static selectedItem,
 * so selecting one entry deselects the previous one. Around a new selection, eventReceiver gets
 * beforeSelectedFun and afterSelectedFun by SendMessage with this entry as the argument, and the
 * receiver may set Cancel during the first message to stop the change.
 */
using UnityEngine;

public class EnchanceItem : MonoBehaviour
{
    public int index;
    public UIBagItem bagItem;
    public UISprite border;
    public UILabel nameLabel;
    public GameObject eventReceiver;

    public string beforeSelectedFun = "OnBeforeSelectedItem";
    public string afterSelectedFun = "OnAfterSelectedItem";
	public GameObject NoviceBk;

    private ClientItemWithIndex _extItemInfo = null;
    private bool _selected = false;

    private static EnchanceItem selectedItem = null;

    public bool Cancel { get; set; }

    void Start()
    {
        if (null != border)
        {
            border.gameObject.SetActive(_selected);
        }
    }

    void OnDestroy()
    {
        _extItemInfo = null;
    }

    /// <summary>
    /// Returns -1 when no item is attached.
    /// </summary>
    public long sn
    {
        get
        {
            if (null == _extItemInfo)
            {
                return -1;
            }
            return _extItemInfo.itemInfo.sn;
        }
    }

    public bool ArrowMark
    {
        set { bagItem.ArrowIcon.gameObject.SetActive(value); }
    }

    public ClientItemWithIndex clientItemWithIndex
    {
        get { return _extItemInfo; }
    }

    public ClientItem clientItem
    {
        get
        {
            if (null == _extItemInfo)
            {
                return null;
            }

            return _extItemInfo.itemInfo;
        }
    }

    private void UpdateInfo()
    {
        if (null != _extItemInfo && null != _extItemInfo.itemInfo)
        {
        	if (_extItemInfo.itemInfo.stars > 0)
        	{
        		nameLabel.text = _extItemInfo.itemInfo.reference.Name + "+" + _extItemInfo.itemInfo.stars;
                
        	}
        	else
        	{
        		nameLabel.text = _extItemInfo.itemInfo.reference.Name;
        	}

        	nameLabel.color = ItemReference.GetColorByQuality(_extItemInfo.itemInfo.quality);
        }
        else
        {
            nameLabel.text = string.Empty;
        }
    }

    public void SetItemInfoExt(int index, bool isLock, ClientItemWithIndex extItemInfo)
    {
        _extItemInfo = extItemInfo;
        bagItem.SetItemInfoExt(index, isLock, extItemInfo);
        UpdateInfo();
    }

    /// <summary>
    /// Refreshes only when the new item has the same sn as the one held, and returns false
    /// otherwise with the entry unchanged; itemInfo must not be null.
    /// </summary>
    public bool UpdateItemInfo(int index, bool isLock, ClientItem itemInfo)
    {
        if (null == _extItemInfo || null == _extItemInfo.itemInfo || _extItemInfo.itemInfo.sn != itemInfo.sn)
        {
            return false;
        }
        _extItemInfo.itemInfo = itemInfo;
        bagItem.SetItemInfoExt(index, isLock, _extItemInfo);
        UpdateInfo();
        return true;
    }

    void OnClick()
    {
        Selected = true;
    }

    public static EnchanceItem SelectedItem
    {
        get { return selectedItem; }
    }

    /// <summary>
    /// Selecting an entry other than the current one first sends beforeSelectedFun. If Cancel is
    /// set by then, it is consumed and the whole change is dropped, and this check covers
    /// deselection too. Otherwise the border follows the value, and a newly chosen entry deselects
    /// the previous one, becomes selectedItem, triggers its bag slot's click and sends
    /// afterSelectedFun. Re-selecting the current entry only re-shows its border.
    /// </summary>
    public bool Selected
    {
        get { return _selected; }
        set
        {
            if (value)
            {
                if (null == selectedItem || null != selectedItem && selectedItem != this)
                {
                    if (eventReceiver != null && !string.IsNullOrEmpty(beforeSelectedFun))
                    {
                        eventReceiver.SendMessage(beforeSelectedFun, this, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }

            if (Cancel)
            {
                Cancel = false;
                return;
            }
            _selected = value;
            border.gameObject.SetActive(_selected);
            if (_selected)
            {
                if (null == selectedItem || null != selectedItem && selectedItem != this)
                {
                    if (null != selectedItem)
                    {
                        // If the previous entry has Cancel set, its deselection is dropped and it
                        // keeps its border.
                        selectedItem.Selected = false;
                    }
                    selectedItem = this;
                    // 入口按钮事件
                    bagItem.OnClick();

                    if (eventReceiver != null && !string.IsNullOrEmpty(afterSelectedFun))
                    {
                        eventReceiver.SendMessage(afterSelectedFun, this, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }

        }
    }
}
