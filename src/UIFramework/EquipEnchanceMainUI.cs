using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment window: a list of the player's equipment (EnchanceItem entries, one selected at
/// a time) beside the tab panels (level up, quality, random property, compose) that work on the
/// selected piece. defaultTab names the tab the next open shows.
/// </summary>
public class EquipEnchanceMainUI : MonoBehaviour
{
    public const string TAB_COMPOSE = "ComposeEquip";

    public static EquipEnchanceMainUI instance_;

    /// <summary>The tab the window opens on ("EquipLevelUp", "QualityLevelUp", "RandomEquip", "ComposeEquip").</summary>
    public static string defaultTab;

    public delegate void OnItemSelected(EnchanceItem item);

    /// <summary>The equipment entries of the list, in display order.</summary>
    public List<EnchanceItem> itemList = new List<EnchanceItem>();

    /// <summary>The window's UI camera (the guide arrows are placed with it).</summary>
    public GameObject uiCamera;

    /// <summary>Is the compose tab composing again after each result?</summary>
    public bool auto;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        if (instance_ == this)
            instance_ = null;
    }

    public static GameObject OpenEquipEnchance()
    {
        return WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_EQUIP_ENCHANCE, true, true, true);
    }

    public static void OpenComposeEquipUI()
    {
        defaultTab = TAB_COMPOSE;
        OpenEquipEnchance();
    }

    public static bool CheckEquipEnchanceMainShow()
    {
        return instance_ != null && WindowControl.CheckWindowShow((int)WindowControl.ID.WND_EQUIP_ENCHANCE);
    }

    public EnchanceItem GetItem(int index)
    {
        if (index < 0 || index >= itemList.Count)
            return null;
        return itemList[index];
    }

    /// <summary>Selects the entry of item (matched by sn) and hands it to onSelected.</summary>
    public void SelectItem(ClientItem item, OnItemSelected onSelected)
    {
        foreach (EnchanceItem entry in itemList)
        {
            if (entry == null || entry.clientItem == null || entry.clientItem.sn != item.sn)
                continue;
            entry.Selected = true;
            if (onSelected != null)
                onSelected(entry);
            return;
        }
    }

    /// <summary>The selected piece, its position and its bag type; false when none of the list is selected.</summary>
    public bool GetEquipSelect(out ClientItem item, out int index, out int bagType)
    {
        item = null;
        index = ClientItem.ITEM_POS_INVALID;
        bagType = 0;
        EnchanceItem selected = EnchanceItem.SelectedItem;
        if (selected == null || !itemList.Contains(selected) || selected.clientItemWithIndex == null)
            return false;
        ClientItemWithIndex info = selected.clientItemWithIndex;
        item = info.itemInfo;
        index = info.index;
        bagType = (int)info.bagType;
        return item != null;
    }

    /// <summary>The server's random-property result; the random tab that would show it is not in the scripts.</summary>
    public void OnEquipRandomResult(int equipPos, int bagType, int[] properties)
    {
    }
}
