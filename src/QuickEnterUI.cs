/*
 * Collects static shortcuts that open a feature window or walk the player to an NPC. Several first
 * check that the feature is unlocked through FuncOpenDefine.CheckFuncOpenWithNotice with a numeric
 * function id, and stop if it is not. Tabbed windows get their default tab or menu set before they
 * are shown, so they open on the intended page.
 */
using UnityEngine;

static class QuickEnterUI
{
    public static void OpenActive(int activityType)
    {
        ActivitySignUI.OpenActiveSignUI(activityType);
    }
    public static void EquipEnhance()
    {
        if (!FuncOpenDefine.CheckFuncOpenWithNotice(100, ErrorCodes.GetText(ErrorCodes.EQUIP_ENCHANCE)))
        {
            return;
        }
        // defaultTab has to be set before ShowChild so the enhance window opens on this tab.
        // EquipQuality and EquipRefine open the same window on other tabs.
        EquipEnchanceMainUI.defaultTab = "EquipLevelUp";
        FuncUI.ShowChild((int)ActiveButton.ActiveButton_ACTIVE_SHNTY_BTN);
    }
    public static void EquipQuality()
    {
        if (!FuncOpenDefine.CheckFuncOpenWithNotice(101, ErrorCodes.GetText(ErrorCodes.EQUIP_FORGE)))
        {
            return;
        }
        EquipEnchanceMainUI.defaultTab = "QualityLevelUp";
        FuncUI.ShowChild((int)ActiveButton.ActiveButton_ACTIVE_SHNTY_BTN);
    }
    /// <summary>
    /// Opens the same enhance window on the RandomEquip tab, with no unlock check.
    /// </summary>
    public static void EquipRefine()
    {
        EquipEnchanceMainUI.defaultTab = "RandomEquip";
        FuncUI.ShowChild((int)ActiveButton.ActiveButton_ACTIVE_SHNTY_BTN);
    }

    public static void EquipConvert()
    {
        if (!FuncOpenDefine.CheckFuncOpenWithNotice(102, ErrorCodes.GetText(ErrorCodes.EQUIP_UP)))
        {
            return;
        }
        EquipEnchanceMainUI.OpenComposeEquipUI();
    }
    
    public static void SoulTrain()
    {
        if (!FuncOpenDefine.CheckFuncOpenWithNotice(105, ErrorCodes.GetText(ErrorCodes.SOUL_UP)))
        {
            return;
        }
        // The soul menu is set before the window is shown so it opens on the upgrade page.
        SoulUI.sm = SoulUI.SoulMenu.SOULUP;
        FuncUI.ShowChild(2);
    }

    public static void Star()
    {
        AstrologyUI.ShowUI();
    }

    /// <summary>
    /// Does the same as OpenNPCChat(1): walks to the NPC for chat type 1 and closes the activity
    /// and assistant windows.
    /// </summary>
    public static void StroyDungeon()
    {
        
        AutoMove.GotoNpcByChatType(1);
        ActivitysUI.CloseTheWnd();
        LittleAssistantUI.CloseTheWnd();
    }
    public static void OpenNPCChat(int chatType)
    {
       
        AutoMove.GotoNpcByChatType(chatType);
        ActivitysUI.CloseTheWnd();
        LittleAssistantUI.CloseTheWnd();
    }
    public static void SkyBoos()
    {
        SealedBookUI.ShowUI();
    }
    public static void Skill()
    {
        FuncUI.ShowChild((int)ActiveButton.ActiveButton_SKILL_SKJCHJ_BTN);
    }

    public static void EmperorTask()
    {
        // Walks to the NPC whose id is stored in the emperor config.
        AutoMove.GotoNpc(0, Global.config.emperor_config.EmperorNpcId, false);
    }

    public static void Horse()
    {
        PetUI.OpenPetUI();
    }

    public static void Wing()
    {
        WingUI.OpenWingUI();
    }

    public static void OpenGodWeapon()
    {
        MagicWeaponView.OpenIncreaseView();
    }

    public static void OpenGodWeaponCastSoul()
    {
        MagicWeaponView.OpenCastSoulView();
    }
}
