using UnityEngine;

/// <summary>The pages of the function window (FuncUI.ShowChild) that the quick-enter shortcuts open.</summary>
public enum ActiveButton
{
    /// <summary>The skill page (FuncUI.SKILL).</summary>
    ActiveButton_SKILL_SKJCHJ_BTN = 0,
    /// <summary>The equipment enchant page (FuncUI.EQUIP).</summary>
    ActiveButton_ACTIVE_SHNTY_BTN = 1,
}

/// <summary>Layers of objects shown in the UI.</summary>
public enum LayerDefine
{
    /// <summary>Seen by the UI camera (role previews in windows), as LayerIdx.UI_3D.</summary>
    UICamera = 11,
}

/// <summary>Colours of the UI texts by name.</summary>
public static class UISpriteColor
{
    /// <summary>The yellow of highlighted texts ([ffde00]).</summary>
    public static Color Yellow = new Color(1f, 222f / 255f, 0f);
}

/// <summary>Where a dragged sky book is taken from or dropped on (DragDropItemInfo).</summary>
public enum DragDropItemType
{
    /// <summary>A sky book put in to be consumed (the refine dialog).</summary>
    consume,
    /// <summary>A slot of the sky-book bag.</summary>
    BagItem,
    /// <summary>A slot of the sky-book store house.</summary>
    StoreItem,
    /// <summary>A worn sky book.</summary>
    EquipItem,
}

/// <summary>What a dragged NDragDropItem is (NDragDropItemInfo).</summary>
public enum NDragDropItemType
{
    /// <summary>A skill of the skill list, dragged onto a hot key.</summary>
    SkillListItem,
}
