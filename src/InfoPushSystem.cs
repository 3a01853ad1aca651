/*
 * Reacts to MainPlayer's item-obtained and level-up events by handing at most one ClientItem to
 * the main UI's pushClientItemUI. It also offers static checks: whether worn or bagged gear below
 * the ring part can be enhanced, randomized or quality-raised, whether the main soul's next level
 * is affordable, whether pet equipment can be upgraded, and which owned title could be suggested.
 * It reads MainPlayer.Instance directly and keeps no state of its own. Each Init adds the two
 * handlers once, so it needs a matching Remove.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoPushSystem
{
    private static MainPlayer.GetAllItemConditionDelegate jj = null;
    public static void Init()
    {
        MainPlayer.OnObtainNewItemAction += OnObtainNewItem;
        MainPlayer.OnEvent_LevelUp += OnLevelUp;
    }
	
	public static void Remove()
	{
		MainPlayer.OnObtainNewItemAction -= OnObtainNewItem;
		MainPlayer.OnEvent_LevelUp -= OnLevelUp;
	}

    private static void OnObtainNewItem(ClientItem item, int count, int logtype)
    {
        // Item events can arrive outside a game or before the main UI exists, and in both cases
        // nothing is pushed.
        if (!GameManager.isInGame || !(MianFaceUI.instance_))
        {
            return;
        }

        if (CanPush(item))
        {
            MianFaceUI.instance_.pushClientItemUI.SetClientItem(item);
        }
    }

    /// <summary>
    /// Equipment qualifies only when the player can equip it, the new-equip guide flag is set, and
    /// its fight value beats the item worn in the slot given by IK3. An empty slot counts as 0.
    /// Example: worn 120 and new 150 gives true, while new 120 gives false. Misc items defer to
    /// MiscItemPushProxy.NeedPush by refid, and any other type gives false.
    /// </summary>
    public static bool CanPush(ClientItem item)
    {
        if (!GameManager.isInGame || !(MianFaceUI.instance_))
        {
            return false;
        }
        if (item.reference.IK1 == (int)EQUIP_TYPE.EQUIP_TYPE_EQUIP && ErrorCodes.IsOK(MainPlayer.Instance.CanEquipItem(item)) && MainPlayer.Instance.IsGuideFlagSet((int)UserGuideFlagCommon.UNGFC_GET_NEW_EQUIP))
        {
            int current_fight = 0;
            if (MainPlayer.Instance.Equip[(int)item.reference.IK3] != null)
            {
                current_fight = MainPlayer.Instance.Equip[(int)item.reference.IK3].GetFightValue();
            }
            if (item.GetFightValue() > current_fight)
            {
                return true;
            }
        }
        else if (item.reference.IK1 == (int)EQUIP_TYPE.EQUIP_TYPE_MISC && MiscItemPushProxy.NeedPush(item.refid))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Collects freshman gift items from the bag and pushes the first one the bag reports as
    /// usable. The break limits this to one push per level-up, and an empty match list pushes
    /// nothing.
    /// </summary>
    public static void OnLevelUp(int level)
    {
        if (!GameManager.isInGame || !(MianFaceUI.instance_))
        {
            return;
        }
        List<ClientItem> items = MainPlayer.Instance.BagGetAllByCondition(item =>{
            if (MiscItemPushProxy.IsFreshmanGift(item.refid))
			{
	           return true;
			}
           return false;
        });
        for (int i = 0; i < items.Count; i++)
        {
            if (ErrorCodes.IsOK(MainPlayer.Instance.BagCanUseItem(items[i])))
            {
                MianFaceUI.instance_.pushClientItemUI.SetClientItem(items[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Scans worn slots first, then bag slots. Parts whose IK3 is at or past EQUIP_PART_RING are
    /// left out of both scans, and the first item with isEnchance ends the search with true.
    /// </summary>
    public static bool CanEquipStrengthen()
    {
        for (int i = 0; i < MainPlayer.Instance.Equip.Length; i++)
        {
            ClientItem item = MainPlayer.Instance.Equip[i];
            if (item == null)
            {
                continue;
            }
            if (item.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }
            if (item.isEnchance)
            {
                return true;
            }
        }
        // Only the first 60 bag slots are scanned, so Bag must hold at least 60 entries.
        for (int i = 0; i < 60; i++)
        {
            ClientItem item = MainPlayer.Instance.Bag[i];
            if (item == null)
            {
                continue;
            }
            if (item.reference.IK1 != (int)EQUIP_TYPE.EQUIP_TYPE_EQUIP)
            {
                continue;
            }
            if (item.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }
            if (item.isEnchance)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same two scans as CanEquipStrengthen, keyed on isRandomEquip.
    /// </summary>
    public static bool CanEquipRandomP()
    {
        for (int i = 0; i < MainPlayer.Instance.Equip.Length; ++i)
        {
            ClientItem it = MainPlayer.Instance.Equip[i];
            if (it == null)
            {
                continue;
            }
            if (it.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }
            if (it.isRandomEquip)
            {
                return true;
            }
        }

        for (int i = 0; i < 60; ++i)
        {
            ClientItem it = MainPlayer.Instance.Bag[i];
            if (it == null)
            {
                continue;
            }
            if (it.reference.IK1 != (int)EQUIP_TYPE.EQUIP_TYPE_EQUIP)
            {
                continue;
            }
            if (it.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }
            if (it.isRandomEquip)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same two scans again, keyed on isQualityLevelUp.
    /// </summary>
    public static bool CanEquipForge()
    {
        for (int i = 0; i < MainPlayer.Instance.Equip.Length; ++i)
        {
            ClientItem it = MainPlayer.Instance.Equip[i];
            if (it == null)
            {
                continue;
            }

            if (it.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }

            if (it.isQualityLevelUp)
            {
                return true;
            }
        }

        for (int i = 0; i < 60; ++i)
        {
            ClientItem it = MainPlayer.Instance.Bag[i];
            if (it == null)
            {
                continue;
            }

            if (it.reference.IK1 != (int)EQUIP_TYPE.EQUIP_TYPE_EQUIP)
            {
                continue;
            }

            if (it.reference.IK3 >= (int)EQUIP_PART.EQUIP_PART_RING)
            {
                continue;
            }

            if (it.isQualityLevelUp)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Compares the cost of the soul's next level against bag counts. No soul, or a soul already at
    /// or above the player's level, gives false.
    /// </summary>
    public static bool CanUpSoul()
    {
        if (MainPlayer.Instance.MainSoul != null)
        {
            int limit = MainPlayer.Instance.MainSoul.Level;
            if (limit >= MainPlayer.Instance.Level)
            {
                return false;
            }
            // The first pass skips the level test. Later passes re-read the level and return false
            // once it is at or above the starting level. Example: soul 10, player 15, a cost of 3
            // of one item and 4 in the bag gives true on the first pass.
            for (int i = 0; i < 4; ++i)
            {
                int nowLevel = MainPlayer.Instance.MainSoul.Level;
                if (i != 0 && nowLevel >= limit)
                {
                    return false;
                }
                Soul.ItemCount ic = MainPlayer.Instance.MainSoul.LevelUpCost();
                // A missing cost or a RefId of -1 gives false.
                if ((ic.Equals(null)) || (ic.RefId == -1))
                {
                    return false;
                }
                if (MainPlayer.Instance.BagGetItemCountsByRef(ic.RefId) >= ic.Count)
                {
                    return true;
                }
            }
        }
        return false;
    }

   

    /// <summary>
    /// Returns false while the pet equipment feature is closed. Otherwise it returns true for the
    /// first slot index below PET_EQUIP_RING1 that passes CheckConditionEquipUp.
    /// </summary>
    public static bool CanUpPetEquip()
    {
		if (!FuncOpenDefine.IsOpen((int)OPEN_TYPE.OT_PET_EQUIP))
		{
			return false;
		}
        for (int i = 0;i < (int)PetDefine.PET_EQUIP_RING1; ++i)
        {
            if (MainPlayer.Instance.CheckConditionEquipUp(i, false))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// title_id takes the ID of a matching title, one the player owns but is not wearing, and stays
    /// 0 when none matches.
    /// </summary>
    public static int GetCanPushTitle()
    {
        int title_id = 0;
        Global.title_mgr.Find(title =>{
            if (MainPlayer.Instance.HasTitle(title.ID) && MainPlayer.Instance.title != title.ID)
            {
                title_id = title.ID;
                return true;
            }
            return false;
        });
        return title_id;
    }
}
