/*
 * Fills one candidate card in the magic weapon upgrade or reset window and sends the matching
 * request when its button is pressed. SetInfo stores the reference ID and mode, fills the labels,
 * and loads the icon texture asynchronously, keeping it hidden until the load callback shows it.
 * OnHandleIncrease checks that the player holds the required cost item before sending
 * MagicWeaponIncrease or MagicWeaponReset with the stored ID.
 */
using System;
using UnityEngine;

internal class MagicWeaponIncreaseItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel PropertyLabel;
    public UILabel ButtonTextLabel;
    public UITexture ItemTexture;

    int RefID = 0;
    int ItemType = 0;

    public void SetInfo(GodWeaponReference refe, int type)
    {
        RefID = refe.ID;

        NameLabel.text = refe.Name;
        // Step text IDs are consecutive, so level 1 maps to STEP_1 and level 3 to STEP_1 + 2.
        LevelLabel.text = ErrorCodes.GetText(ErrorCodes.STEP_1 + refe.Level - 1);
        
        PropertyLabel.text = refe.Note;

        if (type == MagicWeaponIncreaseWindow.TYPE_INCREASE)
            ButtonTextLabel.text = ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_INCREASE);
        else
            ButtonTextLabel.text = ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_RESET);
        
        ItemTexture.gameObject.SetActive(false);
        XYSingleAssetLoader.AsyncLoad(refe.IconFile + ".tex", OnInfoWeaponLoaded);

        ItemType = type;
    }

    void OnInfoWeaponLoaded(object context, UnityEngine.Object res)
    {
        // The loaded texture is applied only while a MagicWeaponView instance exists.
        if (MagicWeaponView.Instance == null) return;

        ItemTexture.mainTexture = res as Texture;

        ItemTexture.gameObject.SetActive(true);
    }

    void OnHandleIncrease()
    {
        if (ItemType == MagicWeaponIncreaseWindow.TYPE_INCREASE)
        {
            GodWeaponLevelUp upInfo = Global.config.godweapon_config.levelup[MainPlayer.Instance.GetMagicWeaponLevel()];
            if (MainPlayer.Instance.CheckItemEnough(upInfo.ItemCostID, upInfo.ItemCostCount))
            {
                MainPlayer.Instance.MagicWeaponIncrease(RefID);
            }
        }
        else//zhong zhu
        {
            GodWeaponReference myRef = Global.godweapon_mgr.GetReference(MainPlayer.Instance.MagicWeaponID);
            int itemid = myRef.RecastCost[0].ItemCostID;
            int itemcount = myRef.RecastCost[0].ItemCostCount;
            if (MainPlayer.Instance.CheckItemEnough(itemid, itemcount))
            {
                MainPlayer.Instance.MagicWeaponReset(RefID);
            }
        }
    }

}
