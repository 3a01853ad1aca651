/*
 * Fills the viewed player's name, level as "LV n", fight value and camp icon from a QueryPlayer.
 */
using UnityEngine;

public class LookPlayerEquip : MonoBehaviour
{
    public UILabel Name;
    public UILabel Level;
    public UILabel FightValue;
    public UISprite MPConutry;

    public void SetEquipInfo(QueryPlayer infor_)
    {
        Name.text = infor_.name_;
        Level.text = string.Format("LV {0}", infor_.level_.ToString());
        FightValue.text = infor_.fightvalue.ToString();
        // Reactivated first because the default case hides the icon; any camp other than 0, 1 or 2
        // leaves it hidden.
        MPConutry.gameObject.SetActive(true);

        switch (infor_.camp_)
        {
            case 0:
                MPConutry.spriteName = "guo_shu";
                break;
            case 1:
                MPConutry.spriteName = "guo_wei";
                break;
            case 2:
                MPConutry.spriteName = "guo_wu";
                break;
            default:
                MPConutry.gameObject.SetActive(false);
                break;
        }
    }
}
