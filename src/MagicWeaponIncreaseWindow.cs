/*
 * Shows the magic weapon upgrade or reset panel: OpenByType picks the title and cost item for the
 * mode, colours the owned count, and fills up to three MagicWeaponIncreaseItem cards with god
 * weapon references for the player's occupation. While enabled it listens to bag changes and
 * rebuilds itself with the last mode, so the cost counts stay current.
 */
using System;
using System.Collections;
using UnityEngine;

internal class MagicWeaponIncreaseWindow : MonoBehaviour
{
    public const int TYPE_INCREASE   = 1;           //TYPE_INCREASE
    public const int TYPE_RESET      = 2;

    public MagicWeaponIncreaseItem[] Items = new MagicWeaponIncreaseItem[3];

    public UILabel TitleLabel;
    public UILabel ConsumeLabel;
    public UILabel RateLabel;
    public GameObject RateObject;
    
    int CurrentType = 0;
    
    void OnEnable()
    {
        MainPlayer.BagItemChanged += RefreshView;
    }

    void OnDisable()
    {
        MainPlayer.BagItemChanged -= RefreshView;
    }

    void RefreshView(int index, ClientItem item)
    {
        OpenByType(CurrentType);
    }

    public void OpenByType(int type)
    {
        CurrentType = type;
        int level = MainPlayer.Instance.GetMagicWeaponLevel();
        short itemid = 0;
        int count = 0;

        if (type == TYPE_INCREASE)
        {
            // Upgrade cost and rate come from the levelup entry for the current level, while the
            // cards show references for the next level.
            GodWeaponLevelUp upInfo = Global.config.godweapon_config.levelup[level];

            TitleLabel.text = ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_TITLE_INCREASE);
            itemid = upInfo.ItemCostID;
            count  = upInfo.ItemCostCount;

            // baseper is divided by 100 with integer division, e.g. 2550 shows as 25%.
            RateLabel.text = (upInfo.baseper / 100).ToString() + '%';
            RateObject.SetActive(true);
            level++;
        }
        else
        {
            TitleLabel.text = ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_TITLE_RESET);

            GodWeaponReference myRef = Global.godweapon_mgr.GetReference(MainPlayer.Instance.MagicWeaponID);
            itemid = myRef.RecastCost[0].ItemCostID;
            count = myRef.RecastCost[0].ItemCostCount;

            RateObject.SetActive(false);
        }

        ItemReference itemRef = Global.item_mgr.GetReference(itemid);
        if (itemRef == null)
        {
            Debug.Log("神兵消耗物品配置未找到");
            return;
        }

        int sum = MainPlayer.Instance.BagGetItemCountsByRef(itemid);
        // Shows name, X, the required count, then the owned count in parentheses, e.g. Stone
        // X5(3), which turns red because 3 is below 5.
        ConsumeLabel.text = itemRef.Name + 'X' + count.ToString() + '(' + sum.ToString() + ')';

        if (sum >= count)
        {
            ConsumeLabel.color = Color.green;
        }
        else
        {
            ConsumeLabel.color = Color.red;
        }
        
        ArrayList allrefes = Global.godweapon_mgr.GetLevelReference(MainPlayer.Instance.Occupation, level);
        for ( int i = 0; i < Items.Length; ++i )
        {
            // Cards beyond the available references are left unchanged.
            if (i < allrefes.Count)
            {
                Items[i].SetInfo(allrefes[i] as GodWeaponReference, type);
            }
        }

        gameObject.SetActive(true);
    }

    void OnHandleClose()
    {
        gameObject.SetActive(false);
    }
}
