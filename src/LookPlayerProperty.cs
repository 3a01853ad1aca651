/*
 * Fills the viewed player's info panel from a QueryPlayer. It sets identity lines such as title,
 * guild and fight soul, then combat stats. Missing values show the localized "none" text.
 */
using UnityEngine;

public class LookPlayerProperty : MonoBehaviour
{
    public UILabel MPname;//LV0
    public UILabel MPlevel;//LV0
    public UILabel MPocc;//LV0
    public UILabel MPTitle;
    public UILabel MPFightSoul;
    public UILabel MPGroupName;
    public UILabel MPGuanZhi;
    public UILabel MPhp;//LV0
    public UILabel MPatt;
    public UILabel MPdef;
    public UILabel MPhit;
    public UILabel MPdodge;
    public UILabel MPcrit;
    public UILabel MPcritavo;
    public UILabel MPwindatt;
    public UILabel MPwindef;
    public UILabel MPfireatt;
    public UILabel MPfiredef;
    public UILabel MPthunderAtk;
    public UILabel MPthunderDef;

    // Use this for initialization
    void Start()
    {
        Debug.Log("LookPlayerProperty Start()");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetBaseProperty(QueryPlayer infor_)
    {
        //基础
        MPname.text = infor_.name_;
        MPlevel.text = infor_.level_.ToString();
        // The honor value goes into the label named for occupation.
        MPocc.text = infor_.honor.ToString();
        // Title 0 means no title; any other id is looked up in the title manager for its name.
        MPTitle.text = infor_.title == 0 ? ErrorCodes.GetText(ErrorCodes.COMMON_NONE) : Global.title_mgr.GetReference(infor_.title).Name;

        if (string.IsNullOrEmpty(infor_.groupName_))
        {
            MPGroupName.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
        }
        else
        {
            MPGroupName.text = infor_.groupName_;
        }

        // The colour is set in both branches, so a quality colour from a previous player does not
        // carry over to one without a soul.
        if(infor_.hasSoul())
        {
            MPFightSoul.text = infor_.MainSoul.Prop.Name;
            MPFightSoul.color = ItemReference.GetColorByQuality(infor_.MainSoul.Prop.Quality);
        }
        else
        {
            MPFightSoul.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
            MPFightSoul.color = Color.white;
        }

        // Always the "none" text; no player field feeds this label.
        MPGuanZhi.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
        //属性
        MPhp.text = infor_.hp_.ToString() + "/" + infor_.maxHp_.ToString();//"500/1000";
        MPatt.text = infor_.attack_.ToString();
        MPdef.text = infor_.def_.ToString();
        MPhit.text = infor_.hit_.ToString();
        MPdodge.text = infor_.dodge_.ToString();

        // Crit and crit avoid go through localized label formats, while the other stats show their
        // raw numbers.
        MPcrit.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_CRI_LABEL, infor_.crit_);
        MPcritavo.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIODCRI_LABEL, infor_.critvoid_);
        MPwindatt.text = infor_.windattack_.ToString();
        MPwindef.text = infor_.winddef_.ToString();
        MPfireatt.text = infor_.fireattack_.ToString();
        MPfiredef.text = infor_.firedef_.ToString();
        MPthunderAtk.text = infor_.thuderattack_.ToString();
        MPthunderDef.text = infor_.thuderdef_.ToString();

    }
}
