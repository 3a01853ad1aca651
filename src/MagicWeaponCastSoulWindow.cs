/*
 * Runs the soul-casting window for one magic weapon stone slot: OpenWindow stores the slot in the
 * static CurrentIndex and opens the window, then OnEnable subscribes to data changes and redraws.
 * SetInfo shows the stone now in that slot, clears the target panel, and lists the bag's god
 * weapon stones across the ItemsInfo grid. Pressing a grid item validates it for the slot and
 * remembers its bag index in TargetIndex. The cast button then inserts directly into an empty slot
 * or asks for confirmation when a stone is already there, and both paths call
 * MagicWeaponSoulInsert with CurrentIndex and TargetIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class MagicWeaponCastSoulWindow : MonoBehaviour
{
    public GameObject TargetObject;
    public UIBagItem TargetItem;
    public UILabel TargetNameLevel;
    public UILabel TargetContext;

    public GameObject CurrentObject;
    public UIBagItem CurrentItem;
    public UILabel CurrentNameLevel;
    public UILabel CurrentContext;

    public GameObject ButtonCastSoul;

    /// <summary>
    /// Holds 27 cells by default; SetItemsInfo fills them in order with matching bag stones and
    /// clears the rest.
    /// </summary>
    public UIBagItem[] ItemsInfo = new UIBagItem[3 * 3 * 3];

    public UIPageScrollPanel ItemsContainer;
    public UISprite[] PageIndexSprites = new UISprite[3];

    static MagicWeaponCastSoulWindow instance_;

    /// <summary>
    /// Static so OpenWindow can set it before the window is enabled; it indexes
    /// MainPlayer.Instance.MagicWeaponStone.
    /// </summary>
    static int CurrentIndex = 0;

    /// <summary>
    /// Bag index of the chosen stone, -1 until OnItemPress accepts one; OnTargetItemClick treats -1
    /// as nothing chosen.
    /// </summary>
    int TargetIndex = -1;
    
    public GameObject ConfirmWindow;
    public UILabel ConfirmLabel;

    public static MagicWeaponCastSoulWindow Instance
    {
        get
        {
            return instance_;
        }
    }

    void Awake()
    {
        instance_ = this;

        CurrentItem.OnItemClick += OnCurrentItemClick;
        TargetItem.OnItemClick += OnTargetItemClick;
    }

    void Destroy()
    {
        instance_ = null;

        CurrentItem.OnItemClick -= OnCurrentItemClick;
        TargetItem.OnItemClick -= OnTargetItemClick;
    }

    /// <summary>
    /// Each enable subscribes the grid handlers and redraws, paired with the unsubscribes in
    /// OnDisable so handlers are not attached twice across enable cycles.
    /// </summary>
    void OnEnable()
    {
        MainPlayer.OnMagicWeaponDataChanged += SetInfo;

        for (int i = 0; i < ItemsInfo.Length; ++i)
        {
            ItemsInfo[i].OnItemPress += OnItemPress;
            ItemsInfo[i].UnSelect();
        }
        ItemsContainer.RegisterOnPageChange(SetPage);
        SetInfo();
    }

    void OnDisable()
    {
        MainPlayer.OnMagicWeaponDataChanged -= SetInfo;

        for (int i = 0; i < ItemsInfo.Length; ++i)
            ItemsInfo[i].OnItemPress -= OnItemPress;
    }

    /// <summary>
    /// Runs on enable and on every magic weapon data change, hiding the target panel, cast button
    /// and confirm dialog and resetting the page indicator to the first page.
    /// </summary>
    void SetInfo()
    {
        ClientItem wand = MainPlayer.Instance.MagicWeaponStone[CurrentIndex];

        if (wand == null)
        {
            CurrentObject.SetActive(false);
            CurrentItem.SetItemInfo((ItemReference)null, 1, -1);
        }
        else
        {
            CurrentObject.SetActive(true);
            CurrentItem.SetItemInfo(wand.reference, wand.count, -1);
            CurrentNameLevel.text = (wand.reference.Name + ' ' + "lv" + wand.stars.ToString());

            string[] values = wand.GetHoldEffectDisplay();
            string context = string.Empty;
            if (values != null)
            {
                for (int i = 0; i < values.Length; ++i)
                {
                    // Each effect line gets two leading spaces and a trailing newline, e.g.
                    // effects A and B give "  A\n  B\n".
                    context = context + "  " + values[i] + "\n";
                }
            }
            CurrentContext.text = context;
        }
        TargetObject.SetActive(false);
        TargetItem.SetItemInfo((ItemReference)null, 1, -1);

        ButtonCastSoul.SetActive(false);

        SetItemsInfo();
        SetPage(0);
        ConfirmWindow.SetActive(false);
    }

    /// <summary>
    /// Collects bag indices of items flagged isGodWeaponSton in bag order and maps the j-th match
    /// to cell j, e.g. matches at bag slots 4 and 9 fill cells 0 and 1 with bag indices 4 and 9 and
    /// clear cells 2 onward; matches beyond ItemsInfo.Length are not shown.
    /// </summary>
    void SetItemsInfo()
    {
        if (MainPlayer.Instance == null) return;

        ClientItem[] items = MainPlayer.Instance.Bag;
        int bagSize = MainPlayer.Instance.bagSize;
        List<int> indexList = new List<int>();

        for (int i = 0; i < items.Length; ++i)
        {
            if (items[i] != null && items[i].reference.isGodWeaponSton)
            {
                indexList.Add(i);
            }
        }

        ClientItem citem;
        for (int j = 0; j < ItemsInfo.Length; j++)
        {
            if (j < indexList.Count)
            {
                citem = items[indexList[j]];
                ItemsInfo[j].SetItemInfo(j, false, citem, indexList[j]);
            }
            else
            {
                ItemsInfo[j].SetItemInfo(j, false, (ClientItem)null);
            }
        }
    }

    /// <summary>
    /// Only the indicator sprite whose index equals page is enabled; a page outside the sprite
    /// range leaves all of them hidden.
    /// </summary>
    void SetPage(int page)
    {
        for (int i = 0; i < PageIndexSprites.Length; ++i)
        {
            PageIndexSprites[i].enabled = ((i == page));
        }
    }
    
    /// <summary>
    /// The stone must pass CheckSoulStoneCondition for CurrentIndex; on failure a prompt is shown
    /// and any earlier target stays in place.
    /// </summary>
    void OnItemPress(int index)
    {
        ClientItem item = ItemsInfo[index].GetCurItemInfo();
        if (item != null)
        {
            if (item.reference.CheckSoulStoneCondition(CurrentIndex) == false)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.MAGIC_WEAPON_SOUL_INSERT_ERROR);
                return;
            }
            TargetIndex = ItemsInfo[index].BagIndex_;
            TargetItem.SetItemInfo(item.reference, 1, -1);
            TargetNameLevel.text = item.reference.Name + ' ' + "lv" + item.stars.ToString();

            string[] values = item.GetHoldEffectDisplay();
            string context = string.Empty;

            if (values != null)
            {
                for (int i = 0; i < values.Length; ++i)
                {
                    context = context + "  " + values[i] + "\n";
                }
            }
            TargetContext.text = context;
            TargetObject.SetActive(true);

            ButtonCastSoul.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the container one page back; SetPage is registered for page changes in OnEnable to
    /// update the indicator.
    /// </summary>
    void OnHandleLeft()
    {
        ItemsContainer.SetPageDirect(ItemsContainer.CurPageIndex - 1);
    }

    void OnHandleRight()
    {
        ItemsContainer.SetPageDirect(ItemsContainer.CurPageIndex + 1);
    }

    /// <summary>
    /// An empty slot is filled at once; an occupied slot builds a prompt from the existing stone's
    /// name plus the text from GetMiscReferenceForSoulInsert and waits for OnHandleConfirmYes.
    /// </summary>
    void OnHandleCastSoul()
    {
        ClientItem item = MainPlayer.Instance.MagicWeaponStone[CurrentIndex];
        if (item == null)
        {
            MainPlayer.Instance.MagicWeaponSoulInsert(CurrentIndex, TargetIndex);
        }
        else
        {
            {
                string notice = string.Format(ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_SOUL_INSERT_PROMPT), item.reference.Name);
                notice += ItemReference.GetMiscReferenceForSoulInsert(item);
                ConfirmLabel.text = notice;
                ConfirmWindow.SetActive(true);
            }
        }
    }

    void OnHandleConfirmYes()
    {
        // Uses the same CurrentIndex and TargetIndex as the direct path in OnHandleCastSoul.
        MainPlayer.Instance.MagicWeaponSoulInsert(CurrentIndex, TargetIndex);
        ConfirmWindow.SetActive(false);
    }

    void OnHandleConfirmNo()
    {
        ConfirmWindow.SetActive(false);
    }

    public static void OpenWindow(int itemindex)
    {
        CurrentIndex = itemindex;
        
        WindowControl.ShowWindowWithCheckCoExist(135, true, true, true);
    }

    void OnClose()
    {
        this.gameObject.SetActive(false);
    }

    public void OnCurrentItemClick(int index)
    {
        ClientItem item = MainPlayer.Instance.MagicWeaponStone[CurrentIndex];
        if (item != null)
        {
            MianFaceUI.ShowTip(item, item.count, UnityEngine.Input.mousePosition);
        }
    }

    public void OnTargetItemClick(int index)
    {
        if (TargetIndex == -1) return;
        // The bag is read at TargetIndex when clicked, so the tip shows whatever occupies that
        // slot now.
        ClientItem item = MainPlayer.Instance.Bag[TargetIndex];
        if (item != null)
        {
            MianFaceUI.ShowTip(item, item.count, UnityEngine.Input.mousePosition);
        }
    }
}
