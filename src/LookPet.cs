/*
 * Shows the mount of the player being viewed: a 3D model built from QueryPlayer's horse appearance
 * id, the mount's name, advance level and fight value, and its combined stats. OnEnable refreshes
 * all three parts from QueryPlayer each time the panel is shown. OnDestroy disposes the model,
 * which this component holds through Pet_ro.
 */
using UnityEngine;

public class LookPet : MonoBehaviour
{
    public GameObject MaxMark_;
    public UILabel PetName_;

    public UILabel FightValue_;
    public UILabel Hp_;
    public UILabel Att_;
    public UILabel Def_;
    public UILabel Hit_;
    public UILabel Avo_;
    public UILabel Cri_;
    public UILabel AvoCri_;
    public UILabel WindAtt_;
    public UILabel FireAtt_;
    public UILabel ThunderAtt_;
    public UILabel WindDef_;
    public UILabel FireDef_;
    public UILabel ThunderDef_;
    public UILabel PetLevel_;

    public GameObject PetPosParent_;
    public GameObject PetModelParent_;
    /// <summary>
    /// Model held by this component; created or replaced in CreatePetModel and disposed in
    /// OnDestroy.
    /// </summary>
    private RideObject Pet_ro;
    private int HorseApprid;

    void OnEnable()
    {
        CreatePetModel(QueryPlayer.GetInstance().horseApprId, PetModelParent_.transform, ref Pet_ro);
        UpdatePetName();
        UpdateTotalPetProperty();
    }

    void OnDestroy()
    {

        if (Pet_ro)
        {
            Pet_ro.Dispose();
            Pet_ro = null;
        }
    }

    void UpdateTotalPetProperty()
    {
        HorseProperty total_hp = QueryPlayer.GetInstance().horse.GetAllProperty();
        // With no property data the labels keep whatever they showed before; nothing is reset.
        if (total_hp == null)
            return;

        // Each stat goes through its localized label format with the number as argument, so the
        // wording around the number comes from the text table.
        Hp_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HP_LABEL, total_hp.max_hp.ToString());
        Att_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_ATT_LABEL, total_hp.atk.ToString());
        Def_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_DEF_LABEL, total_hp.def.ToString());
        Hit_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HIT_LABEL, total_hp.hit.ToString());
        Avo_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIOD_LABEL, total_hp.dodge.ToString());
        Cri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_CRI_LABEL, total_hp.crit.ToString());
        AvoCri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIODCRI_LABEL, total_hp.crit_avoid.ToString());
        WindAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_ATT_LABEL, total_hp.wind_atk.ToString());
        FireAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_ATT_LABEL, total_hp.fire_atk.ToString());
        ThunderAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_ATT_LABEL, total_hp.thunder_atk.ToString());
        WindDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_DEF_LABEL, total_hp.wind_def.ToString());
        FireDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_DEF_LABEL, total_hp.fire_def.ToString());
        ThunderDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_DEF_LABEL, total_hp.thunder_def.ToString());
    }

    //更新坐骑名字和战斗力
    void UpdatePetName()
    {
        // The advance level is used directly as an index into the avatar config's horses list, so
        // a level past the end of that list throws.
        int HorseAdvanceLevel = QueryPlayer.GetInstance().horse.AdvanceLevel_;
        PetName_.text = Global.config.horse_avatar.horses[HorseAdvanceLevel].horse_name;
        // The VN edition shows the level as a plain number; every other edition converts it
        // through XYIntegerToChinese first.
        if (Global.edition_type == EditionType.VN)
        {
            PetLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.Pet_AdvanceLevel), HorseAdvanceLevel);
        }
        else
        {
            PetLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.Pet_AdvanceLevel), XYIntegerToChinese.General.Execute(HorseAdvanceLevel));
        }

        FightValue_.text = string.Format(ErrorCodes.GetText(ErrorCodes.Pet_FightValue), QueryPlayer.GetInstance().ProcessHorseFightValue());

        // The three outputs are not read; only the lookup's return value matters.
        int pro = 0, suc = 0, fail = 0;
        // The mount counts as maxed when no advance config exists for the next level, e.g. at
        // level 9 a failed lookup for 10 shows MaxMark_.
        bool MaxLevel = (MiscHorse.GetHorseAdvanceConfig(HorseAdvanceLevel + 1, ref pro, ref suc, ref fail) == false);
        MaxMark_.SetActive(MaxLevel);
    }

    void CreatePetModel(int HorseApprid, Transform parent, ref RideObject horse)
    {
        // An existing model is set playing its stand clip, when it has one, before deciding
        // whether to keep it.
        if (horse)
        {
            if (horse.Animation && horse.Animation["stand"])
            {
                horse.Animation.CrossFade("stand");
            }
        }

        // The model is rebuilt when there is none, loading has not finished, the appearance id
        // differs, or it hangs under another parent; otherwise the existing one stays.
        if (!horse || !horse.IsLoadOver || horse.HorseApprid != HorseApprid || horse.Transform.parent != parent)
        {
            if (horse)
            {
                horse.Dispose();
                horse = null;
            }

            // With -1 the old model has been disposed and horse stays null, so the panel shows no
            // model.
            if (HorseApprid != -1) // 装配了坐骑
            {
                horse = new RideObject(ResourceManager.GetRoleConfig(HorseApprid), null, true);

                // Layer 11 is set, then the model is reset to the parent's origin with unit scale
                // and no rotation, so the parent alone decides where it sits.
                horse.Setlayer(11);
                horse.Transform.parent = parent;
                horse.Transform.localScale = Vector3.one;
                horse.Transform.localEulerAngles = Vector3.zero;
                horse.Transform.localPosition = new Vector3(0, 0, 0);

                HorseApprid = horse.HorseApprid;
            }
        }
    }
}
