/*
 * Drives a tabbed mount screen with six panels: base stats, advancement, training, equipment
 * enhancement, a four-plot farm and a tier preview. The static Pm_state picks the visible panel.
 * Each tab handler sets it, toggles panel roots through UpdateFaceActive and refreshes labels from
 * MainPlayer.Instance and Global.config. Server results come back through MainPlayer events
 * subscribed in Awake, which refresh the labels and, when auto mode is on, schedule the next
 * request with Invoke. Models, effects and textures load asynchronously, and every load callback
 * first checks Instance_. The farm tab polls its countdowns each frame in Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class PetUI : MonoBehaviour
{
    /// <summary>
    /// Sizes Equipnames and Effects and bounds CreateEffect and the slot loops, so EquipIcons and
    /// EffectParents need at least this many entries.
    /// </summary>
    public const int MaxEquip = 4;

    public UILabel AdvanceFailurePrompt;
    public UILabel EquipFailurePrompt;

    /// <summary>
    /// Model of the player's current mount. The Pet, training, equipment, advancement and preview
    /// tabs all share it, and CreatePetModel rebuilds it whenever the appearance or the parent
    /// transform changes. It is disposed in OnDisable and OnDestroy.
    /// </summary>
    private RideObject Pet_ro;

    /// <summary>
    /// Model of the next advancement tier, shown beside Pet_ro only while a next tier exists.
    /// UpdateModels disposes it at max level.
    /// </summary>
    private RideObject Next_Pet_ro;

    /// <summary>
    /// The order must match the menus checkbox array, because OnEnable, OnDisable and PetEquipClick
    /// compare menus[i] with (PetMenu)i.
    /// </summary>
    public enum PetMenu
    {
        Pet, //宠物
        PetAdvance, //进阶
        PetUp, //培养
        PetEquip, //装备
        PetFarm,
        Preview,
    }

    /// <summary>
    /// Public and static, so a value assigned before the window is enabled chooses the tab that
    /// OnEnable opens. OnDisable resets it to Pet.
    /// </summary>
    public static PetMenu Pm_state = PetMenu.Pet;

    public UICheckbox[] menus;

    public GameObject MaxMark_;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. The async load callbacks test it so that results
    /// arriving after destruction are dropped.
    /// </summary>
    public static PetUI Instance_;

    /// <summary>
    /// Both auto-advance and auto-equip-up read and write this one flag. While either mode runs,
    /// clicking the other mode's auto button calls its Stop method instead of starting it.
    /// </summary>
    private bool auto;

    #region 宠物界面

    public GameObject HelpDescFace; //帮助描述页面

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

    public GameObject NextPropertysParent_; //显示下一阶级属性

    public GameObject PetPosParent_; //原来显示父节点

    public GameObject PetModelParent_; //宠物模型父节

    public GameObject PetFace_;

    public UILabel OnhorseLabel; //上下坐骑   
    #endregion

    #region 宠物进阶界面
    public UILabel PetNextLevel_;

    public UILabel PetNextName_;

    //称号 (54战士宠物)
    public UILabel PetCurrentName_;

    public Transform UprateBar_; //进阶提高进度

    public UILabel RateValue_; //进阶概率值

    public UILabel Needmat; //需要材料名称和数量

    public UILabel Hp_up_; //生命
    public UILabel Att_up_; //攻击
    public UILabel Def_up_; //防御
    public UILabel Hit_up_; //命中
    public UILabel Avo_up_; //闪避
    public UILabel Cri_up_; //暴击
    public UILabel AvoCri_up_; //会心一击

    //风   
    public UILabel WindAtt_up_;

    //火   
    public UILabel FireAtt_up_;

    //雷    
    public UILabel ThunderAtt_up_;

    //风防御
    public UILabel WindDef_up_;

    //火防御
    public UILabel FireDef_up_;

    //雷防御
    public UILabel ThunderDef_up_;

    /// <summary>
    /// Full x scale of UprateBar_, reached when the lucky value equals its maximum.
    /// </summary>
    public float RateBarLength_;

    public GameObject modelParent;
    public GameObject modelParent1;

    public GameObject AdvanceFace_;

    public GameObject MaxLevelParent; //满级父节点

    public UIImageButton AdvanceBtn_;

    public UIImageButton AdvanceAutoBtn_;

    /// <summary>
    /// Instance of the most recent advancement success effect. The next load destroys it and
    /// replaces it.
    /// </summary>
    private GameObject AdvancEffect_;

    public Transform AdvancEffect_Parent;

    public UILabel autoAdvBtnLabel;


    #endregion

    #region 宠物培养界面

    public UILabel money;
    public UILabel Tenmoney;
    public UILabel TenMoneyLabel;
    public GameObject PetUpFace_;

    public UIImageButton NomalBtn;
    public UIImageButton MoneyBtn;
    public UIImageButton TenMoneyBtn;

    public UILabel MaxUpCount;

    /// <summary>
    /// Total cost of one batch training: the per-train cost times the batch count. It is set in
    /// UpdateUpFaceAllDatas and passed to the cost confirmation.
    /// </summary>
    private int manyTrainAmount;
    /// <summary>
    /// Cost of a single paid training, taken from config in UpdateUpFaceAllDatas.
    /// </summary>
    private int trainAmount;

    public GameObject AllpropertyParent; //全部属性父节点
    #endregion

    #region 宠物装备
    public GameObject PetEquipFace_;

    public GameObject PetEquipMaxLevelParent_;

    public UIImageButton EquipUpBtn;

    public UISprite[] EquipIcons;

    public UISprite CurrentEquipIcon_;

    public UILabel CurrentEquipname_;

    public UILabel[] EquipPros;

    public Transform[] EffectParents;

    public UILabel EquipUpNeedMat;

    /// <summary>
    /// Display name per equipment slot. PetEquipClick fills it, and UpdataSelectEquipData reads it
    /// to build "name+level".
    /// </summary>
    private string[] Equipnames = new string[MaxEquip];

    /// <summary>
    /// One effect instance per equipment slot. OnEffectLoad names each object after its asset path
    /// so that CreateEffect can skip reloading the same effect.
    /// </summary>
    private GameObject[] Effects = new GameObject[MaxEquip];

    /// <summary>
    /// Stat lines for the selected slot. UpdateEquipProPertyDatas rebuilds it on every call and
    /// caps it at four.
    /// </summary>
    private List<string> Propertys = new List<string>();

    /// <summary>
    /// Selected equipment slot, 0 to 3. EquipClick1 to EquipClick4 set it, and the auto-enhance
    /// requests use it.
    /// </summary>
    private int currentEquip;


    public UILabel autoEquipUpBtnLabel;

    #endregion

    #region 神树
    public GameObject PetFarmFace_;
    public GameObject FarmDescFace_;
    public GameObject SeedFace_;
    public GameObject BackParent_;
    public UITexture FarmTex_;
    /// <summary>
    /// Number of farm plots. The farm_land, open_land, feilds, SeedTexs and feildLevels arrays are
    /// all indexed up to this count.
    /// </summary>
    public const int MaxFeildCount =4;
    public const int Xiancao = 0;
    public const int Shuijing = 1;
    public UITexture[] feilds;
    public UITexture[] SeedTexs;
    public UILabel[] feildLevels;
    public UISprite CurrentSeedIcon_;
    public UILabel OutItem;
    public UILabel OutNeedMoney_;
    public UILabel seedname;
    public UIDraggablePanel dragpanel;
    /// <summary>
    /// Seed chosen in the seed panel. UpdateCurrentSeed sets it, and SendSeed matches it by
    /// reference against crops_config.
    /// </summary>
    public CropsConfig Currentseed;
    /// <summary>
    /// Plot that HarvestClick last reached past its level gate. SendSeed plants into it.
    /// </summary>
    public int CurrentFeildindex_;
    public PetFarmSeedItemUI seeditem;
    /// <summary>
    /// Pool of seed rows. Awake adds the template seeditem as entry 0, so it is reused as the first
    /// row, and UpdateSeedItem appends clones as needed.
    /// </summary>
    List<PetFarmSeedItemUI> SeedItems = new List<PetFarmSeedItemUI>();
    public UIGrid SeedItemGrid_;
    #endregion

    #region 预览
    public UILabel Level_;
    public UILabel Petname;
    public Transform model_tf;
    public UIImageButton forntBtn;
    public UIImageButton backBtn;
    /// <summary>
    /// Index into horse_avatar.horses for the preview tab. It ranges from 1 to horses.Length - 1,
    /// so entry 0 is never previewed.
    /// </summary>
    private int PreviewLevel_ = 1;
    public GameObject PetPreviewFace;
    #endregion

    /// <summary>
    /// Runs once, so the template seed row is pooled only once. The server-result events are
    /// subscribed here and removed in OnDestroy, which means they stay live while the window is
    /// merely disabled.
    /// </summary>
    private void Awake()
    {
		// Both prompts are optional. Edition 2 shows both with the same text, and other editions
		// hide them.
		if (null != AdvanceFailurePrompt && null != EquipFailurePrompt)
		{
			if (Global.edition_type == 2)
			{
				AdvanceFailurePrompt.text = ErrorCodes.GetText(ErrorCodes.EQUIP_FAILURE_PROMPT_LABEL);
				AdvanceFailurePrompt.gameObject.SetActive(true);
				EquipFailurePrompt.text = ErrorCodes.GetText(ErrorCodes.EQUIP_FAILURE_PROMPT_LABEL);
				EquipFailurePrompt.gameObject.SetActive(true);
			}
			else
			{
				AdvanceFailurePrompt.gameObject.SetActive(false);
				EquipFailurePrompt.gameObject.SetActive(false);
			}
		}
		Instance_ = this;
        SeedItems.Add(seeditem);

        // Advancement, training and equipment results, riding changes and farm plot updates each
        // route to the handler that refreshes the matching panel.
        MainPlayer.Instance.OnAdvanceInfoUpdateEvent += AdvanceResult;
        MainPlayer.Instance.OnHorseTrainEvent += UpdateUpFaceAllDatas;
        MainPlayer.Instance.OnEquipInfoUpdateEvent += EquipUpResult;
        MainPlayer.Instance.OnHorseEvent += ChangeHorse;

        MainPlayer.Instance.OnFarmLandUpdateEvent += UpdateSingleFeild;
    }

    void OnDestroy()
    {
        MainPlayer.Instance.OnAdvanceInfoUpdateEvent -= AdvanceResult;
        MainPlayer.Instance.OnHorseTrainEvent -= UpdateUpFaceAllDatas;
        MainPlayer.Instance.OnEquipInfoUpdateEvent -= EquipUpResult;
        MainPlayer.Instance.OnHorseEvent -= ChangeHorse;

        MainPlayer.Instance.OnFarmLandUpdateEvent -= UpdateSingleFeild;

        // OnDisable normally disposes both models already. The null assignments there make these
        // checks skip the second disposal.
        if (Pet_ro)
        {
            Pet_ro.Dispose();
            Pet_ro = null;
        }
        if (Next_Pet_ro)
        {
            Next_Pet_ro.Dispose();
            Next_Pet_ro = null;
        }
        Instance_ = null;
    }

    /// <summary>
    /// Subscribed only while enabled. A new bag item changes the "have" count in the material
    /// labels, so only the advancement and equipment tabs refresh.
    /// </summary>
    void OnNewItemToBag(ClientItem item, int addCount, int logtype)
    {
        if (Pm_state == PetMenu.PetAdvance)
        {
            UpdateCurrentAdvanceData();
        }
        else if (Pm_state == PetMenu.PetEquip)
        {
            UpdataSelectEquipData();
        }
    }

    //更新UI
    void UpdateFaceActive()
    {
        // Every panel is evaluated, so exactly the panel whose PetMenu equals Pm_state ends up
        // active.
        UpdateSingleFaceActive(PetFace_, PetMenu.Pet);
        UpdateSingleFaceActive(AdvanceFace_, PetMenu.PetAdvance);
        UpdateSingleFaceActive(PetUpFace_, PetMenu.PetUp);
        UpdateSingleFaceActive(PetEquipFace_, PetMenu.PetEquip);
        UpdateSingleFaceActive(PetFarmFace_, PetMenu.PetFarm);
        UpdateSingleFaceActive(PetPreviewFace, PetMenu.Preview);
    }

    /// <summary>
    /// Calls SetActive only when the wanted state differs from activeInHierarchy, which avoids
    /// redundant activation work on panels already in the right state.
    /// </summary>
    void UpdateSingleFaceActive(GameObject face, PetMenu targetstate)
    {
        bool b = Pm_state == targetstate;
        if (b != face.activeInHierarchy)
        {
            face.SetActive(b);
        }
    }

    /// <summary>
    /// Syncs the checkboxes with Pm_state, runs that tab's handler with true to build its contents,
    /// and then refreshes all farm plots whichever tab is open.
    /// </summary>
    void OnEnable()
    {
        MainPlayer.OnObtainNewItemAction += OnNewItemToBag;
        
        for (int i = 0; i < menus.Length; i++)
            menus[i].isChecked = Pm_state == (PetMenu)i;

        if (Pm_state == PetMenu.Pet)
        {
            PetBaseClick(true);
        }
        else if (Pm_state == PetMenu.PetAdvance)
        {
            PetAdvanceClick(true);
        }
        else if (Pm_state == PetMenu.PetUp)
        {
            PetUpClick(true);
        }
        else if (Pm_state == PetMenu.PetEquip)
        {
            PetEquipClick(true);
        }
        else if (Pm_state == PetMenu.PetFarm)
        {
            FramClick(true);
        }
        else if (Pm_state == PetMenu.Preview)
        {
            PreviewClick(true);
        }
        // The bound 4 matches MaxFeildCount.
        for (int i = 0; i < 4; i++) { UpdateSingleFeild(i); }
    }

    void OnDisable()
    {
        MainPlayer.OnObtainNewItemAction -= OnNewItemToBag;

        if (Pet_ro)
        {
            Pet_ro.Dispose();
            Pet_ro = null;
        }
        if (Next_Pet_ro)
        {
            Next_Pet_ro.Dispose();
            Next_Pet_ro = null;
        }
        // Resetting here makes the next opening start on the Pet tab, unless Pm_state is assigned
        // again before OnEnable runs.
        Pm_state = PetMenu.Pet;

        for (int i = 0; i < menus.Length; i++)
            menus[i].isChecked = Pm_state == (PetMenu)i;

        // Auto modes end when the window closes. Their pending Invokes are cancelled too, so no
        // request is sent while the window is hidden.
        StopAutoAdvance();
        StopAutoEquipUp();
    }



    void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns null after showing a prompt when FuncOpenDefine reports the feature closed;
    /// otherwise it returns the window object from WindowControl. Callers must handle the null.
    /// </summary>
    public static GameObject OpenPetUI()
    {
        if (!FuncOpenDefine.IsOpen(110))
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.PET_NO_OPEN), 30), false);
            return null;
        }

        return WindowControl.ShowWindowWithCheckCoExist(7);
        
    }

    #region 宠物界面
    /// <summary>
    /// Tab handlers take the checkbox state. Only true switches tabs, and false returns at once.
    /// </summary>
    void PetBaseClick(bool active)
    {
        if (!active) return;
        Pm_state = PetMenu.Pet;
        UpdateFaceActive();

        BackParent_.SetActive(true);
        PetPosParent_.SetActive(true);
        NextPropertysParent_.SetActive(false);
        AllpropertyParent.SetActive(true);
        HelpDescFace.SetActive(false);

        MaxMark_.SetActive(false);

        UpdatePetName();
        UpdateTotalPetProperty();
        // Shows the current mount under the single-model parent. If the advancement tab left
        // Pet_ro under modelParent, the parent check in CreatePetModel makes it rebuild here.
        CreatePetModel(MainPlayer.Instance.RideApprid, PetModelParent_.transform, ref Pet_ro);
        //是否骑乘

        ChangeHorse();
        // The fight value comes from MainPlayer.ProcessHorseFightValue, not from the property
        // labels shown beside it.
        FightValue_.text = string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_FIGHT_VALUE) + ":{0}", MainPlayer.Instance.ProcessHorseFightValue());

        // Switching tabs always ends both auto modes.
        StopAutoAdvance();
        StopAutoEquipUp();
    }

    //更新所有属性
    void UpdateTotalPetProperty()
    {
        // GetAllProperty gives the combined values. The training tab shows only the trained part,
        // and the advancement tab shows only the tier part.
        HorseProperty pro = MainPlayer.Instance.horse.GetAllProperty();
        RefreshPropertyValue(pro);
    }

    /// <summary>
    /// AdvanceLevel_ indexes horse_avatar.horses directly, so that table needs an entry for every
    /// reachable level.
    /// </summary>
    void UpdatePetName()
    {
        int advancelevel = MainPlayer.Instance.horse.AdvanceLevel_;
        PetName_.text = Global.config.horse_avatar.horses[advancelevel].horse_name;

        // Editions 2 and 4 show the level as a plain number. Others pass it through
        // XYIntegerToChinese.General.Execute before formatting.
        if(Global.edition_type == 2 ||Global.edition_type == 4)
        {
            PetLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), advancelevel);
        }
        else
        {
            PetLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), XYIntegerToChinese.General.Execute(advancelevel));
        }
        
    }

    /// <summary>
    /// Takes the model field by ref, so the caller's field is replaced when a rebuild happens. An
    /// existing model is kept only if it has finished loading, has the same appearance id and sits
    /// under the same parent; anything else is disposed and recreated.
    /// </summary>
    void CreatePetModel(int HorseApprid,Transform parent,ref RideObject horse)
    {
        // Runs before the rebuild check, so a model that is kept returns to its "stand" animation
        // on every refresh.
        if (horse && horse.Animation && horse.Animation["stand"])
        {
            horse.Animation.CrossFade("stand");
        }
        if (!horse || !horse.IsLoadOver || horse.HorseApprid != HorseApprid || horse.Transform.parent != parent)
        {
            if (horse)
            {
                horse.Dispose();
                horse = null;
            }

            // The new model goes on layer 11 and takes an identity local transform, so placement
            // comes entirely from the parent.
            horse = new RideObject(ResourceManager.GetRoleConfig(HorseApprid), null, true);
            horse.Setlayer(11);
            horse.Transform.parent = parent;

            horse.Transform.localScale = Vector3.one;

            horse.Transform.localEulerAngles = Vector3.zero;
            horse.Transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Throttled by OperateCD under its own key. It toggles the riding state, and the label follows
    /// through the OnHorseEvent handler ChangeHorse.
    /// </summary>
    void PetRest()
    {
        if (!OperateCD.IsOperate("PetRest"))
            return;
        if (MainPlayer.Instance.IsHorseRiding())
        {
            MainPlayer.Instance.DismountHorseRequest();
        }
        else
        {
            MainPlayer.Instance.LaunchHorse();
        }
    }

    void ChangeHorse(bool onhorse = false)
    {
        // The label is read from IsHorseRiding at call time, showing the dismount text while
        // riding and the mount text otherwise.
        OnhorseLabel.text = MainPlayer.Instance.IsHorseRiding() ? ErrorCodes.GetText(ErrorCodes.DOWN_HORSE) : ErrorCodes.GetText(ErrorCodes.ON_HORSE);
    }

    void OpenHelpDescFace()
    {
        HelpDescFace.SetActive(true);
    }

    void CloseHelpDescFace()
    {
        HelpDescFace.SetActive(false);
    }
    #endregion

    #region 宠物进阶界面

    void PetAdvanceClick(bool active)
    {
        if (!active) return;

        Pm_state = PetMenu.PetAdvance;

        UpdateFaceActive();

        BackParent_.SetActive(true);
        AllpropertyParent.SetActive(true);
        NextPropertysParent_.SetActive(true);


        // The current-tier data, next-tier data and models are refreshed in that order.
        // UpdateNextAdvanceData also decides whether the advance buttons are enabled.
        UpdateCurrentAdvanceData();
        UpdateNextAdvanceData();
        UpdateModels();

        StopAutoAdvance();
        StopAutoEquipUp();
    }

    //更新当前阶坐骑数据
    void UpdateCurrentAdvanceData()
    {
        Vector3 localScale = UprateBar_.localScale;

        int maxvalue = MiscHorse.GetHorseAdvanceMaxLuckyValue(MainPlayer.Instance.horse.AdvanceLevel_);

        // When the max lucky value is 0 or less, the bar and the rate label keep their previous
        // state.
        if (maxvalue > 0)
        {
            // The float cast avoids integer division. For example, lucky 30, max 120 and bar
            // length 200 give 30 / 120 * 200 = 50.
            localScale.x = (float)MainPlayer.Instance.horse.horseAdvanceLucky / maxvalue * RateBarLength_;
            // The bar is hidden at zero. Then x is raised to 0.01, so the transform never gets a
            // zero scale while hidden.
            UprateBar_.gameObject.SetActive(localScale.x > 0);
            localScale.x = localScale.x == 0 ? 0.01f : localScale.x;

            UprateBar_.localScale = localScale;

            RateValue_.text = string.Format("{0}/{1}", MainPlayer.Instance.horse.horseAdvanceLucky, maxvalue);
        }


        // Misc reference 14 holds the per-tier stat rows. A length different from the horse table
        // is logged and prompted, but the refresh continues.
        MiscReference misc = Global.misc_mgr.GetMiscReference(14);

        if (null != misc)
        {
            if (misc.misc_conf.Length != Global.config.horse_avatar.horses.Length)
            {
                string prompt = string.Format(ErrorCodes.GetText(ErrorCodes.Pet_cfg_Erro), misc.misc_conf.Length,
                                              Global.config.horse_avatar.horses.Length);
                LOG.Trace(prompt);
                GameMessgeUI.ShowPrompt(prompt, false);
            }
        }

        int modelapperid = 0;
        int itemid = 0, itemCount = 0;

        int advancelevel = MainPlayer.Instance.horse.AdvanceLevel_;

        // The call serves as a gate: the item id and count it writes are then replaced by the
        // horse_cost entries for the same level.
        if (MiscHorse.GetHorseAdvanceConfig(advancelevel, ref modelapperid, ref itemid, ref itemCount))
        {
            itemid = Global.config.horse_cost.horse_advance_itemid[advancelevel];
            itemCount = Global.config.horse_cost.horse_advance_itemcount[advancelevel];

            ItemReference item = Global.item_mgr.GetReference(itemid);
            // A missing item returns before RefreshPropertyValue, so the property labels keep
            // their previous text.
            if (item == null)
            {
                LOG.Trace("进阶道具ID{0}不存在", itemid);
                return;
            }
            int havenum = MainPlayer.Instance.BagGetItemCountsByRef(itemid);
            Needmat.text = item == null ? string.Empty : string.Format("{0}x{1}({2})", item.Name, itemCount, havenum);
            // Green when the bag holds at least the required count, red otherwise.
            Needmat.color = havenum >= itemCount ? Color.green : Color.red;
        }

        // Shows the stats of the current tier only. The gain to the next tier is filled separately
        // by UpdateNextProPertyData.
        HorseProperty pro = MiscHorse.GetAdvanceProperty(advancelevel);

        RefreshPropertyValue(pro);
    }

    /// <summary>
    /// A null argument leaves every label unchanged. Each label is filled through a localized
    /// format that takes the value as a string.
    /// </summary>
    void RefreshPropertyValue(HorseProperty horsepro)
    {
        if (horsepro == null)
            return;

        Hp_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HP_LABEL, horsepro.max_hp.ToString());
        Att_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_ATT_LABEL, horsepro.atk.ToString());
        Def_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_DEF_LABEL, horsepro.def.ToString());
        Hit_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HIT_LABEL, horsepro.hit.ToString());
        Avo_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIOD_LABEL, horsepro.dodge.ToString());
        Cri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_CRI_LABEL, horsepro.crit.ToString());
        AvoCri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIODCRI_LABEL, horsepro.crit_avoid.ToString());
        WindAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_ATT_LABEL, horsepro.wind_atk.ToString());
        FireAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_ATT_LABEL, horsepro.fire_atk.ToString());
        ThunderAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_ATT_LABEL, horsepro.thunder_atk.ToString());
        WindDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_DEF_LABEL, horsepro.wind_def.ToString());
        FireDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_DEF_LABEL, horsepro.fire_def.ToString());
        ThunderDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_DEF_LABEL, horsepro.thunder_def.ToString());
    }

    //更新下一阶数据
    void UpdateNextAdvanceData()
    {
        //名称
        UpdatePetName();

        int itemcount = 0, itemid = 0, modelappid = 0;

        // A config for AdvanceLevel_ + 1 means a next tier exists. Without one, the next-tier
        // block and both advance buttons are turned off.
        int advancelevel = MainPlayer.Instance.horse.AdvanceLevel_;

        if (MiscHorse.GetHorseAdvanceConfig(advancelevel + 1, ref itemcount, ref itemid, ref modelappid))
        {
            NextPropertysParent_.SetActive(true);
            AdvanceBtn_.isEnabled = true;
            AdvanceAutoBtn_.isEnabled = true;

            PetCurrentName_.text = Global.config.horse_avatar.horses[advancelevel].horse_name;
            // Reads horses[advancelevel + 1], so the horse table must have an entry for every
            // level that has an advance config.
            PetNextName_.text = Global.config.horse_avatar.horses[advancelevel + 1].horse_name;

            // Only edition 2 shows the next level as digits here. All other editions, including 4,
            // go through XYIntegerToChinese.
            if(Global.edition_type == 2)
            {
                PetNextLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), advancelevel+1);
            }
            else
            {
                PetNextLevel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), XYIntegerToChinese.General.Execute(advancelevel + 1));
            }

            //属性
            UpdateNextProPertyData();
        }
        else
        {
            NextPropertysParent_.SetActive(false);
            AdvanceBtn_.isEnabled = false;
            AdvanceAutoBtn_.isEnabled = false;
        }
    }

    //更新模型
    void UpdateModels()
    {
        CancelInvoke("UpdateModels");
        int itemcount = 0, itemid = 0, modelappid = 0;
        int advancelevel = MainPlayer.Instance.horse.AdvanceLevel_;

        // Below max level, the current and next models appear side by side under modelParent and
        // modelParent1. At max level, the single-model layout is used and the next model is
        // released.
        if (MiscHorse.GetHorseAdvanceConfig(advancelevel + 1, ref itemcount, ref itemid, ref modelappid))
        {
            MaxMark_.SetActive(false);
            MaxLevelParent.SetActive(true);
            PetPosParent_.SetActive(false);
            CreatePetModel(MainPlayer.Instance.RideApprid, modelParent.transform, ref Pet_ro); //当前模型
            CreatePetModel(Global.config.horse_avatar.horses[advancelevel + 1].horse_avatar, modelParent1.transform, ref Next_Pet_ro);
            //下一阶模型
        }
        else
        {
            MaxMark_.SetActive(true);
            if (Next_Pet_ro)
            {
                Next_Pet_ro.Dispose();
                Next_Pet_ro = null;
            }
            MaxLevelParent.SetActive(false);
            PetPosParent_.SetActive(true);
            CreatePetModel(MainPlayer.Instance.RideApprid, PetModelParent_.transform, ref Pet_ro); //当前模型
        }
    }

    /// <summary>
    /// Handler for OnAdvanceInfoUpdateEvent. On failure only the lucky bar and materials change,
    /// together with a "+1" prompt. In either case OnAutoAdvance chains the next automatic attempt.
    /// </summary>
    void AdvanceResult(bool succes)
    {
        UpdateCurrentAdvanceData();

        if (succes)
        {
            // The models are not rebuilt here. OnAdvanceEffectLoad schedules UpdateModels two
            // seconds after the effect arrives.
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_021.go", OnAdvanceEffectLoad);
            UpdateNextAdvanceData();
            GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.LEVEL_UP_OK)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1);
        }
        else
        {
            GameMessgeUI.ShowGamePromptInfo(string.Format("{0}+{1}", ErrorCodes.GetText(ErrorCodes.EXP_VALUE), 1), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1);
        }

        OnAutoAdvance();
    }

    void OnAdvanceEffectLoad(object context, Object res)
    {
        // The screen may have been destroyed while the asset was loading. In that case the result
        // is ignored.
        if (!Instance_) return;
        if (res)
        {
            // Only one advancement effect exists at a time; the earlier instance is destroyed
            // before the new one is attached.
            if (AdvancEffect_)
            {
                Destroy(AdvancEffect_);
                AdvancEffect_ = null;
            }

            AdvancEffect_ = res as GameObject;
            XYClientCommon.ChangeLayer(AdvancEffect_, 11);
            AdvancEffect_.transform.parent = AdvancEffect_Parent;
            AdvancEffect_.transform.localEulerAngles = Vector3.zero;
            
            AdvancEffect_.transform.localPosition = Vector3.zero;
            AdvancEffect_.transform.localScale = Vector3.one;
           
        }
        // Scheduled even when the load failed, so the models still refresh after a failed effect
        // load.
        Invoke("UpdateModels", 2);
    }

    //更新下一阶
    void UpdateNextProPertyData()
    {
        int advancelevel = MainPlayer.Instance.horse.AdvanceLevel_;

        MiscReference misc = Global.misc_mgr.GetMiscReference(14);
        if (misc == null)
            return;

        // Needs both rows, so the last row (Length - 1) and negative levels return without
        // changing the labels.
        if (advancelevel < 0 || advancelevel >= misc.misc_conf.Length - 1)
        {
            return;
        }

        MiscConfig currentmisc = misc.misc_conf[advancelevel];
        MiscConfig nextmisc = misc.misc_conf[advancelevel + 1];

        Hp_up_.text = string.Format("↑{0}", nextmisc.p1 - currentmisc.p1);
        Att_up_.text = string.Format("↑{0}", nextmisc.p2 - currentmisc.p2);
        Def_up_.text = string.Format("↑{0}", nextmisc.p3 - currentmisc.p3);
        Hit_up_.text = string.Format("↑{0}", nextmisc.p4 - currentmisc.p4);
        Avo_up_.text = string.Format("↑{0}", nextmisc.p5 - currentmisc.p5);
        Cri_up_.text = string.Format("↑{0}", nextmisc.p6 - currentmisc.p6);
        AvoCri_up_.text = string.Format("↑{0}", nextmisc.p7 - currentmisc.p7);
        WindAtt_up_.text = string.Format("↑{0}", nextmisc.p8 - currentmisc.p8);
        FireAtt_up_.text = string.Format("↑{0}", nextmisc.p9 - currentmisc.p9);
        ThunderAtt_up_.text = string.Format("↑{0}", nextmisc.p10 - currentmisc.p10);
        WindDef_up_.text = string.Format("↑{0}", nextmisc.p11 - currentmisc.p11);
        // p12 and p13 are strings parsed with int.Parse, which throws a FormatException on any
        // non-integer text.
        FireDef_up_.text = string.Format("↑{0}", int.Parse(nextmisc.p12) - int.Parse(currentmisc.p12));
        ThunderDef_up_.text = string.Format("↑{0}", int.Parse(nextmisc.p13) - int.Parse(currentmisc.p13));
    }

    //点击坐骑进阶//
    void HorseAdvance()
    {
        if (!OperateCD.IsOperate("HorseAdvance"))
            return;

        if (MainPlayer.Instance.CheckConditionAdvance())
        {//条件允许
            MainPlayer.Instance.SendHorseAdvance();
        }
    }

    void OnClickAutoAdvance()
    {
        if (auto)
        {
            StopAutoAdvance();
        }
        else
        {
            StartAutoAdvance();
        }
    }

    /// <summary>
    /// Sends the first request at once. Later requests are chained from AdvanceResult through
    /// OnAutoAdvance, one per result. If the condition fails, auto stays off.
    /// </summary>
    private void StartAutoAdvance()
    {
        if (MainPlayer.Instance.CheckConditionAdvance()) //条件允许
        {
            autoAdvBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_STOP);
            auto = true;
            MainPlayer.Instance.SendHorseAdvance();
        }
    }

    /// <summary>
    /// Resets the button label and cancels a pending OnAdvance, so no queued request is sent after
    /// stopping.
    /// </summary>
    private void StopAutoAdvance()
    {
        autoAdvBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_AUTO_EQUIP_COMPOSE_LABEL);
        auto = false;
        CancelInvoke("OnAdvance");
    }

    /// <summary>
    /// The IsInvoking check keeps at most one pending OnAdvance, even if several results arrive
    /// within the 0.2-second delay.
    /// </summary>
    public void OnAutoAdvance()
    {
        if (auto && !IsInvoking("OnAdvance"))
        {
            Invoke("OnAdvance", 0.2f);
        }
    }

    /// <summary>
    /// Checks the condition again before each automatic request, and auto mode ends the first time
    /// CheckConditionAdvance fails.
    /// </summary>
    private void OnAdvance()
    {
        if (MainPlayer.Instance.CheckConditionAdvance()) //条件允许
        {
            MainPlayer.Instance.SendHorseAdvance();
        }
        else
        {
            StopAutoAdvance();
        }
    }

    #endregion

    #region 坐骑强化
    void PetUpClick(bool active)
    {
        if (!active) return;

        Pm_state = PetMenu.PetUp;

        UpdateFaceActive();

        BackParent_.SetActive(true);
        AllpropertyParent.SetActive(true);
        PetPosParent_.SetActive(true);
        NextPropertysParent_.SetActive(false);
        // The property labels show trained values only, which differ from the combined values on
        // the Pet tab.
        UpdateUpFaceAllDatas();
        CreatePetModel(MainPlayer.Instance.RideApprid, PetModelParent_.transform, ref Pet_ro);

        StopAutoAdvance();
        StopAutoEquipUp();
    }

    /// <summary>
    /// Also the OnHorseTrainEvent handler, so every training result refreshes costs, remaining free
    /// uses and stats.
    /// </summary>
    void UpdateUpFaceAllDatas()
    {
        trainAmount = Global.config.horse_cost.horse_train_amount;
        money.text = trainAmount.ToString();

        // Indexed by player level, so horse_free_train_times needs an entry for every player
        // level.
        int maxtimes = Global.config.horse_cost.horse_free_train_times[MainPlayer.Instance.Level];

        // Shows remaining over maximum free trainings. For example, a maximum of 5 with 2 used
        // displays 3 and 5.
        MaxUpCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_COUNT),
                                        maxtimes - MainPlayer.Instance.free_horse_train_times, maxtimes);

        // For example, a per-train cost of 20 with 10 trainings per batch gives a shown total of
        // 200.
        manyTrainAmount = Global.config.horse_cost.many_horse_train_amount*Global.config.horse_cost.many_horse_train_times;
        Tenmoney.text = manyTrainAmount.ToString();
        TenMoneyLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.PETUP_AMOUNT_TIMES), Global.config.horse_cost.many_horse_train_times);

        // At the training cap all three train buttons are disabled and the max mark is shown.
        if (MainPlayer.Instance.horse.IsTrainMax())
        {
            NomalBtn.isEnabled = false;
            MoneyBtn.isEnabled = false;
            TenMoneyBtn.isEnabled = false;
            MaxMark_.SetActive(true);
        }
        else
        {
            NomalBtn.isEnabled = true;
            MoneyBtn.isEnabled = true;
            TenMoneyBtn.isEnabled = true;
            MaxMark_.SetActive(false);
        }

        ClientHorse horse = MainPlayer.Instance.horse;

        if (horse == null)
        {
            LOG.Trace("NO ClientHorse Data");
            return;
        }

        Hp_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HP_LABEL, horse.train_max_hp.ToString());
        Att_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_ATT_LABEL, horse.train_atk.ToString());
        Def_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_DEF_LABEL, horse.train_def.ToString());
        Hit_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HIT_LABEL, horse.train_hit.ToString());
        Avo_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIOD_LABEL, horse.train_dodge.ToString());
        Cri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_CRI_LABEL, horse.train_crit.ToString());
        AvoCri_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIODCRI_LABEL, horse.train_crit_avoid.ToString());
        WindAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_ATT_LABEL, horse.train_wind_atk.ToString());
        FireAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_ATT_LABEL, horse.train_fire_atk.ToString());
        ThunderAtt_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_ATT_LABEL, horse.train_thunder_atk.ToString());
        WindDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_WIND_DEF_LABEL, horse.train_wind_def.ToString());
        FireDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_FIRE_DEF_LABEL, horse.train_fire_def.ToString());
        ThunderDef_.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_THUNDER_DEF_LABEL, horse.train_thunder_def.ToString());
    }

    //普通强化
    void NomalUp()
    {
        if (!OperateCD.IsOperate("PetNomalUp"))
            return;

        int donateValue;
        // A result other than ErrorCodes.NONE is shown as a prompt. The result itself arrives
        // later through OnHorseTrainEvent.
        int result = MainPlayer.Instance.SendHorseTrain(out donateValue);
        if (result != ErrorCodes.NONE)
        {
            GameMessgeUI.ShowPrompt(result, false);
        }
    }

    //金钱培养
    void MoneyUp()
    {
        if (!OperateCD.IsOperate("PetMoneyUp"))
            return;

        // Edition 2 asks for cost confirmation first, and only the first button of the box sends
        // the training. Other editions send at once.
        if (Global.edition_type == 2)
        {
            MainPlayer.Instance.CostAmountReconfirm(ErrorCodes.PET_UI_COST_PROMPT, trainAmount,
                om =>
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        int donateValue;
                        MainPlayer.Instance.AmountSendHorseTrain(out donateValue);
                    }
                });
        }
        else
        {
            int donateValue;
            MainPlayer.Instance.AmountSendHorseTrain(out donateValue);
        }
    }

    //批量坐骑培养
    void ManyAmountHorseUp()
    {
        if (!OperateCD.IsOperate("PetManyAmountHorseUp"))
            return;

        if (Global.edition_type == 2)
        {
            // The batch label text doubles as the confirmation message, paired with the batch
            // total cost.
            MainPlayer.Instance.CostAmountReconfirm(TenMoneyLabel.text, manyTrainAmount, om =>
            {
                if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                {
                    MainPlayer.Instance.ManyAmountSendHorseTrain();
                }
            });
        }
        else
        {
            MainPlayer.Instance.ManyAmountSendHorseTrain();
        }
    }
    #endregion

    #region 宠物装备强化
    /// <summary>
    /// Both auto modes stop before the active check, so they also stop when this tab's checkbox is
    /// unchecked.
    /// </summary>
    void PetEquipClick(bool active)
    {
        StopAutoAdvance();
        StopAutoEquipUp();

        if (!active) return;

        // Below level 30 the tab stays closed. Pm_state is unchanged, so re-syncing the checkboxes
        // checks the tab that was open before.
        if (MainPlayer.Instance.Level < 30)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.PET_EQUIP_NO_OPEN),30),false);

            for (int i = 0; i < menus.Length; i++)
                menus[i].isChecked = Pm_state == (PetMenu)i;
            return;
        }

        Pm_state = PetMenu.PetEquip;
        UpdateFaceActive();

        BackParent_.SetActive(true);
        PetPosParent_.SetActive(true);
        NextPropertysParent_.SetActive(false);
        AllpropertyParent.SetActive(false);

        //强化装备图标
        string showname = string.Empty;
        string iconname = string.Empty;
        string effectsname = string.Empty;

        // Builds the icon, name and effect of all four slots from each slot's current level.
        for (int i = 0; i < MaxEquip; i++)
        {
            MiscHorse.GetHorseEquipShowConfig(i, MainPlayer.Instance.horse.GetEquipLevel(i),
                                              ref showname, ref iconname, ref effectsname);
            EquipIcons[i].spriteName = iconname;
            Equipnames[i] = showname;
            CreateEffect(i, effectsname);
        }

        // PetPosParent_ and the single-model layout are reused here, while the full property panel
        // is hidden in favour of the slot stat lines.
        CreatePetModel(MainPlayer.Instance.RideApprid, PetModelParent_.transform, ref Pet_ro);
        UpdataSelectEquipData();
    }

    /// <summary>
    /// Auto-enhance is stopped before the slot changes, so an automatic run never continues on a
    /// different slot. The other three EquipClick handlers differ only in the slot index.
    /// </summary>
    void EquipClick1(bool active)
    {
        StopAutoEquipUp();

        if (!active) return;
        currentEquip = 0;
        UpdataSelectEquipData();
    }

    void EquipClick2(bool active)
    {
        StopAutoEquipUp();

        if (!active) return;
        currentEquip = 1;
        UpdataSelectEquipData();
    }

    void EquipClick3(bool active)
    {
        StopAutoEquipUp();

        if (!active) return;
        currentEquip = 2;
        UpdataSelectEquipData();
    }

    void EquipClick4(bool active)
    {
        StopAutoEquipUp();

        if (!active) return;
        currentEquip = 3;
        UpdataSelectEquipData();
    }

    //更新数据
    void UpdataSelectEquipData()
    {
        HorseProperty pro = null; //坐骑属性
        HorseProperty nextpro = null;
        CurrentEquipIcon_.spriteName = EquipIcons[currentEquip].spriteName;

        //当前等级
        int Level = MainPlayer.Instance.horse.GetEquipLevel(currentEquip);

        CurrentEquipname_.text = string.Format("{0}+{1}", Equipnames[currentEquip],Level);

        int itemid = 0, itemCount = 0, rate = 0, price = 0;

        // A config for the current level means the slot can still be enhanced. Otherwise the max
        // mark shows and the enhance button is disabled.
        if (MiscHorse.GetHorseEquipConfig(Level, ref itemid, ref itemCount, ref rate, ref price))
        {
            MaxMark_.SetActive(false);
            PetEquipMaxLevelParent_.SetActive(true);
            EquipUpBtn.isEnabled = true;

            ItemReference item = Global.item_mgr.GetReference(itemid);
            if (item == null)
            {
                LOG.Trace("装备道具ID{0}不存在", itemid);
                // A missing material item returns here, so the stat lines and effect keep their
                // previous state.
                return;
            }
            // The next level's stats feed the green gain text. At max level nextpro stays null,
            // and the lines show values without gains.
            nextpro = MiscHorse.GetEquipEnchanceProperty(currentEquip, Level + 1);

            int bagnum = MainPlayer.Instance.BagGetItemCountsByRef(itemid);

            EquipUpNeedMat.text = item == null ? string.Empty : string.Format("{0}x{1}({2})", item.Name, itemCount, bagnum);
            EquipUpNeedMat.color = bagnum >= itemCount ? Color.green : Color.red;
       
        }
        else
        {
            MaxMark_.SetActive(true);
            PetEquipMaxLevelParent_.SetActive(false);
            EquipUpBtn.isEnabled = false;
        }

        //装备属性

        pro = MiscHorse.GetEquipEnchanceProperty(currentEquip, Level); //装备属性//
        UpdateEquipProPertyDatas(pro, nextpro);

        string showname = string.Empty;
        string iconname = string.Empty;
        string effectname = string.Empty;

        MiscHorse.GetHorseEquipShowConfig(currentEquip, Level,
                                          ref showname, ref iconname, ref effectname);
        // Reloads the effect only when the level's effect path differs from the name of the
        // current instance.
        CreateEffect(currentEquip, effectname);
    }

    //强化装备收到的消息////
    void EquipUpResult(bool succes, int offset)
    {
        UpdataSelectEquipData();
        if (succes)
        {
            // For example, offset 1 gives the first success text as a military-order prompt for 1
            // second. Offset 3 gives the second success text as an honor prompt for 1.5 seconds.
            // Offset 0 or less gives the second text as a military-order prompt for 1 second.
            int promptid = offset == 1 ? ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS1 : ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS2;
            GameMessgeUI.EnumGamePromptType promttype =
                GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder;
            float showtime = 1f;
            if (offset > 1)
            {
                showtime = 1.5f;
                promttype = GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Honor;
            }
            GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(promptid)), promttype, showtime);
        }
        else
        {
            GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.ENCH_ENCH_EQUIP_FAILED)),
                                            GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Faild, 1);
        }

        OnAutoEquipUp();
    }

    //宠物装备属性 //
    void UpdateEquipProPertyDatas(HorseProperty horsepro, HorseProperty nexthorsepro)
    {
        if (horsepro == null)
            return;

        Propertys.Clear();

        if (horsepro.max_hp > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_LIFE), horsepro.max_hp));

            // The gain is computed only for stats that are nonzero now. A stat that is zero now
            // and grows at the next level gets no line.
            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.max_hp - horsepro.max_hp);
            }

            Propertys.Add(str);
        }

        if (horsepro.atk > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_ATK), horsepro.atk));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.atk - horsepro.atk);
            }

            Propertys.Add(str);
        }

        //防御
        if (horsepro.def > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DEF), horsepro.def));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.def - horsepro.def);
            }

            Propertys.Add(str);
        }

        //命中
        if (horsepro.hit > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_HIT), horsepro.hit));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.hit - horsepro.hit);
            }

            Propertys.Add(str);
        }

        //闪避
        if (horsepro.dodge > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DODGE), horsepro.dodge));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.dodge - horsepro.dodge);
            }

            Propertys.Add(str);
        }

        //暴击
        if (horsepro.crit > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRT), horsepro.crit));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.crit - horsepro.crit);
            }

            Propertys.Add(str);
        }

        //暴击抵抗
        if (horsepro.crit_avoid > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRTMULTI), horsepro.crit_avoid));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.crit_avoid - horsepro.crit_avoid);
            }

            Propertys.Add(str);
        }

        //风攻击
        if (horsepro.wind_atk > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_ATK),
                                        horsepro.wind_atk));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.wind_atk - horsepro.wind_atk);
            }

            Propertys.Add(str);
        }

        //火攻击
        if (horsepro.fire_atk > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_ATK),
                                        horsepro.fire_atk));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.fire_atk - horsepro.fire_atk);
            }

            Propertys.Add(str);
        }

        //雷攻击
        if (horsepro.thunder_atk > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_ATK),
                                        horsepro.thunder_atk));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.thunder_atk - horsepro.thunder_atk);
            }

            Propertys.Add(str);
        }

        //风防御
        if (horsepro.wind_def > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_DEF),
                                        horsepro.wind_def));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.wind_def - horsepro.wind_def);
            }

            Propertys.Add(str);
        }

        //火防御
        if (horsepro.fire_def > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_DEF),
                                        horsepro.fire_def));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.fire_def - horsepro.fire_def);
            }

            Propertys.Add(str);
        }

        //雷防御
        if (horsepro.thunder_def > 0)
        {
            string str = (string.Format("{0}：{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_DEF),
                                        horsepro.thunder_def));

            if (nexthorsepro != null)
            {
                str += string.Format("[00ff00]↑{0}[-]", nexthorsepro.thunder_def - horsepro.thunder_def);
            }
            Propertys.Add(str);
        }

        //最多四条
        if (Propertys.Count > 4)
        {
            // Only the first four lines in stat order are kept, because EquipPros has four labels.
            Propertys = Propertys.GetRange(0, 4);
        }
        // Clearing all four first blanks labels left over from a longer earlier list.
        for (int i = 0; i < 4; i++)
        {
            EquipPros[i].text = string.Empty;
        }
        for (int i = 0; i < Propertys.Count; i++)
        {
            EquipPros[i].text = Propertys[i];
        }
    }

    /// <summary>
    /// Out-of-range slots and empty paths return early, and the slot keeps its current effect.
    /// </summary>
    void CreateEffect(int index, string effectname)
    {
        if (index<0 || index>= MaxEquip || string.IsNullOrEmpty(effectname)) 
            return;

        // The comparison works because OnEffectLoad renames each instance to its asset path.
        if (!Effects[index] || Effects[index].name != effectname)//当当前特效不存在或者需要创建的特效不等于当前特效,销毁重建
        {
            XYSingleAssetLoader.AsyncLoad(effectname, OnEffectLoad, new CB_DATA(effectname,index));
        }
    }

    /// <summary>
    /// Carries the asset path and slot index through the async loader's context argument to
    /// OnEffectLoad.
    /// </summary>
    class CB_DATA
    {

        
        public string Effectname_;

        public int index_;

        public CB_DATA(string effectname, int i)
        {
            index_ = i;
            Effectname_ = effectname;
        }
    }

    /// <summary>
    /// A failed load leaves the slot's existing effect in place. A successful load replaces it,
    /// goes on layer 11 and sits at the slot parent's origin.
    /// </summary>
    void OnEffectLoad(object context, Object res)
    {
        if (!Instance_) return;

        CB_DATA cbd = context as CB_DATA;

        if (res)
        {
            GameObject go = res as GameObject;
            XYClientCommon.ChangeLayer(go, 11);

            if (Effects[cbd.index_])
            {
                Destroy(Effects[cbd.index_]);
                Effects[cbd.index_] = null;
            }
            Effects[cbd.index_] = go;

            // The name is what CreateEffect compares against on later refreshes.
            go.name = cbd.Effectname_;
            go.transform.parent = EffectParents[cbd.index_];

            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Single manual enhance of the selected slot, throttled by OperateCD.
    /// </summary>
    void EquipUp()
    {
        if (!OperateCD.IsOperate("PetEquipUp"))
            return;

        if (MainPlayer.Instance.CheckConditionEquipUp(currentEquip))
        {
            MainPlayer.Instance.SendEquipEnchance(currentEquip);
        }
    }

    void OnClickAutoEquipUp()
    {
        if (auto)
        {
            StopAutoEquipUp();
        }
        else
        {
            StartAutoEquipUp();
        }
    }

    /// <summary>
    /// Mirrors StartAutoAdvance for the selected slot. Later requests are chained from
    /// EquipUpResult.
    /// </summary>
    private void StartAutoEquipUp()
    {
        if (MainPlayer.Instance.CheckConditionEquipUp(currentEquip)) //条件允许
        {
            autoEquipUpBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_STOP);
            auto = true;
            MainPlayer.Instance.SendEquipEnchance(currentEquip);
        }
    }

    /// <summary>
    /// Cancels a pending OnEquipUp so no request goes out after stopping, and resets the button
    /// label.
    /// </summary>
    private void StopAutoEquipUp()
    {
        autoEquipUpBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_AUTO_LEVEL_UP_LABEL);
        auto = false;
        CancelInvoke("OnEquipUp");
    }

    /// <summary>
    /// The gap between results and the next request is 0.8 seconds, and at most one request is
    /// pending at a time.
    /// </summary>
    public void OnAutoEquipUp()
    {
        if (auto && !IsInvoking("OnEquipUp"))
        {
            Invoke("OnEquipUp", 0.8f);
        }
    }

    /// <summary>
    /// The selected slot is read at call time. Auto ends the first time CheckConditionEquipUp
    /// fails.
    /// </summary>
    private void OnEquipUp()
    {
        if (MainPlayer.Instance.CheckConditionEquipUp(currentEquip)) //条件允许
        {
            MainPlayer.Instance.SendEquipEnchance(currentEquip);
        }
        else
        {
            StopAutoEquipUp();
        }
    }

    #endregion

    #region 神树
    /// <summary>
    /// The shared background is hidden for this tab. Plot states are refreshed in OnEnable and by
    /// farm update events, not here.
    /// </summary>
    void FramClick(bool active)
    {
        if (!active) return;
        Pm_state = PetMenu.PetFarm;
        UpdateFaceActive();
        BackParent_.SetActive(false);
        FarmDescFace_.SetActive(false);
        SeedFace_.SetActive(false);
        // The farm background loads once. It stays disabled until OnFeildTexLoad assigns the
        // texture and enables it again.
        if (!FarmTex_.mainTexture)
        {
            FarmTex_.enabled = false;
            XYSingleAssetLoader.AsyncLoad("res/gui/nongchangbeijing.tex", OnFeildTexLoad, FarmTex_);
        }
        UpdateSeedItem();
        StopAutoAdvance();
        StopAutoEquipUp();
    }

    /// <summary>
    /// Also the OnFarmLandUpdateEvent handler, taking the plot index. It sets the crop image by
    /// crop type and maturity, then shows the plot or its required level.
    /// </summary>
    void UpdateSingleFeild
        (int i)
    {
        // Indexes outside 0 to MaxFeildCount - 1 are ignored.
        if (i < 0 || i >= MaxFeildCount) { return; }
        if ( MainPlayer.Instance.farm_land[i] == null || !MainPlayer.Instance.farm_land[i].IsPlanted())
        {
            SeedTexs[i].gameObject.SetActive(false);
        }
        else
        {
            SeedTexs[i].gameObject.SetActive(true);
            // The crop image stays disabled until its texture arrives. The texture is requested
            // again on every call.
            SeedTexs[i].enabled = false;
            // crops_config is indexed by crop_id. A null entry returns before the open-level part
            // below, so that part keeps its previous state.
            CropsConfig config = Global.config.farm_config.crops_config[MainPlayer.Instance.farm_land[i].crop_id];
            if (config == null)
            {
                return;
            }
            // Crop type 0 uses the tree pair of textures and any other type uses the crystal pair,
            // with young and mature variants of each.
            if (config.type == 0)
            {
                if (!MainPlayer.Instance.farm_land[i].IsMture())
                {
                    XYSingleAssetLoader.AsyncLoad("res/gui/xiaoshu.tex", OnFeildTexLoad, SeedTexs[i]);
                }
                else
                {
                    XYSingleAssetLoader.AsyncLoad("res/gui/shuiguoshu.tex", OnFeildTexLoad, SeedTexs[i]);
                }
            }
            else
            {
                if (!MainPlayer.Instance.farm_land[i].IsMture())
                {
                    XYSingleAssetLoader.AsyncLoad("res/gui/xiaoshuijing.tex", OnFeildTexLoad, SeedTexs[i]);
                }
                else
                {
                    XYSingleAssetLoader.AsyncLoad("res/gui/shuijing.tex", OnFeildTexLoad, SeedTexs[i]);
                }
            }
        }
        // An open plot clears its level label. It loads its ground texture only once, when none is
        // assigned yet.
        if (MainPlayer.Instance.Level >= Global.config.farm_config.open_land[i])
        {
            feildLevels[i].text = string.Empty;
            feilds[i].gameObject.SetActive(true);
            if (!feilds[i].mainTexture)
            {
                feilds[i].enabled = false;
                XYSingleAssetLoader.AsyncLoad("res/gui/kaifangtu.tex", OnFeildTexLoad, feilds[i]);
            }
        }
        else
        {
            feilds[i].gameObject.SetActive(false);
            feildLevels[i].text = string.Format(ErrorCodes.GetText(ErrorCodes.NEED_LEVEL), Global.config.farm_config.open_land[i]); 
        }
    }

    /// <summary>
    /// Shared by every farm texture load. The context is the UITexture to fill, which is enabled
    /// once the texture is set.
    /// </summary>
    void OnFeildTexLoad(object context, Object res)
    {
        if (!Instance_)
            return;
        if (res)
        {
            UITexture t = context as UITexture;
            t.mainTexture = res as Texture;
            t.enabled = true;
        }
    }

    void OpenDesc()
    {
        FarmDescFace_.SetActive(true);
    }

    void CloaseDesc()
    {
        FarmDescFace_.SetActive(false);
    }

    /// <summary>
    /// Returns true only when a harvest request is sent. With handle false, all prompts and panels
    /// are suppressed, which is how AllHarvestClick probes each plot.
    /// </summary>
    bool HarvestClick(int i, bool handle=true)
    {
        int needlevel = Global.config.farm_config.open_land[i];
        if (MainPlayer.Instance.Level < needlevel)
        {
            if (handle)
            {
                string prompt = string.Format(ErrorCodes.GetText(ErrorCodes.NEED_LEVEL), needlevel);
                feildLevels[i].text = prompt;
                GameMessgeUI.ShowPrompt(prompt);
            }
            return false;
        }
        // Recorded before the planted check, so opening the seed panel for an empty plot makes
        // SendSeed plant into that plot.
        CurrentFeildindex_ = i;
        if ( MainPlayer.Instance.farm_land[i] == null || !MainPlayer.Instance.farm_land[i].IsPlanted())
        {
            if (handle)
            {
                SeedFace_.SetActive(true);
            }
            return false;
        }
        if (!MainPlayer.Instance.farm_land[i].IsMture())
        {
            if (handle)
            {
                CropsConfig seedconfig = Global.config.farm_config.crops_config[MainPlayer.Instance.farm_land[i].crop_id];
                // The confirmation offers to speed up the crop for the seed's speed-up cost. The
                // amount is checked again when the button is clicked, not when the box opens.
                CommonMsgBoxUI.CreateCommonMsgBox(om =>
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        if (MainPlayer.Instance.amount < seedconfig.sppeed_amount)
                        {
                            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT);
                            return;
                        }
                        MainPlayer.Instance.SendSpeedRequest(i);
                    }
                }, ErrorCodes.GetText(ErrorCodes.FARM), string.Format(ErrorCodes.GetText(ErrorCodes.UP_SEED_MTURE_MSG), seedconfig.sppeed_amount , seedconfig.name), ErrorCodes.GetText(ErrorCodes.UP_SEED_MTURE), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
            }
            return false;
        }
        MainPlayer.Instance.SendHarvestRequest(i);
        return true;
    }

    void HarvestClick1()
    {
        HarvestClick(0);
    }

    void HarvestClick2()
    {
        HarvestClick(1);
    }

    void HarvestClick3()
    {
        HarvestClick(2);
    }

    void HarvestClick4()
    {
        HarvestClick(3);
    }
  
    /// <summary>
    /// Tries every plot silently. Only when none is ready does it show a single "nothing to
    /// harvest" prompt.
    /// </summary>
    void AllHarvestClick()
    {
        int success = 0;
        for (int i = 0; i < MaxFeildCount; i++)
        {
            if (HarvestClick(i, false)) success++;
        }
        if (success == 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.NO_OUT_ITEM);
        }
    }

    /// <summary>
    /// Shows one pooled row per crops_config entry, cloning the template when the pool is short.
    /// For example, 3 seeds with a pool of 5 leave rows 3 and 4 hidden.
    /// </summary>
    void UpdateSeedItem()
    {
        dragpanel.Reset();
        for (int i = 0; i < SeedItems.Count; i++)
        {
            SeedItems[i].Active_ = false;
        }
        for (int i = 0; i < Global.config.farm_config.crops_config.Length; i++)
        {
            CropsConfig config = Global.config.farm_config.crops_config[i];
            PetFarmSeedItemUI item = null;
            if (SeedItems.Count >= i + 1)
            {
                item = SeedItems[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(seeditem.transform.parent.gameObject, seeditem.gameObject);
                item = go.GetComponent<PetFarmSeedItemUI>();
                item.transform.localScale = seeditem.transform.localScale;
                SeedItems.Add(item);
            }
            item.InitSeed(config);
            item.Active_ = true;
            // The first row is checked and activated, and every other row is unchecked.
            if (i == 0)
            {
                item.check.isChecked = true;
                item.OnActivate(true);
            }
            else
            {
                item.check.isChecked = false;
                item.OnActivate(false);
            }
        }
        for (int i = 0; i < SeedItems.Count; i++)
        {
            SeedItems[i].gameObject.SetActive(SeedItems[i].Active_);
        }
        SeedItemGrid_.Reposition();
        // Dragging is enabled only with more than five seeds.
        dragpanel.enabled = Global.config.farm_config.crops_config.Length > 5;
    }

    /// <summary>
    /// A null seed is ignored. The cost label shows amount when buy_amount is positive, else money
    /// when buy_money is positive, else nothing; for example, buy_amount 0 and buy_money 500 show
    /// the money text with 500.
    /// </summary>
    public void UpdateCurrentSeed(CropsConfig seed)
    {
        if (seed == null) { return; }
        Currentseed = seed;
        CurrentSeedIcon_.spriteName = Currentseed.icon;
        if (Currentseed.buy_amount > 0)
        {
            OutNeedMoney_.text = string.Format(ErrorCodes.GetText(ErrorCodes.RECHARGE_RMB) + ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT), Currentseed.buy_amount);
        }
        else if (Currentseed.buy_money > 0)
        {
            OutNeedMoney_.text = string.Format(ErrorCodes.GetText(ErrorCodes.RECHARGE_RMB) + ErrorCodes.GetText(ErrorCodes.COMMON_MONEY), Currentseed.buy_money);
        }
        else
        {
            OutNeedMoney_.text = string.Empty;
        }
        seedname.text = seed.name;
        ItemReference item = Global.item_mgr.GetReference(Currentseed.out_put_item_id);
        if (item == null)
        {
            LOG.Trace("种子ID{0}不存在", Currentseed.out_put_item_id);
            // A missing output item returns here, so OutItem keeps its previous text.
            return;
        }
        OutItem.text = string.Format("{0}x{1}", item.Name, Currentseed.out_put_item_count);
    }

    /// <summary>
    /// Both currencies are checked whichever one the label shows. The seed's index in crops_config
    /// is found by reference and sent with CurrentFeildindex_. If no entry matches, nothing is sent
    /// and the panel stays open.
    /// </summary>
    void SendSeed()
    {
        if (MainPlayer.Instance.Money < Currentseed.buy_money)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_MONEY);
            return;
        }
        if (MainPlayer.Instance.amount < Currentseed.buy_amount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT);
            return;
        }
        for (int i = 0; i < Global.config.farm_config.crops_config.Length; i++)
        {
            if (Currentseed == Global.config.farm_config.crops_config[i])
            {
                MainPlayer.Instance.SendPlantRequest(CurrentFeildindex_, i);
                SeedFace_.SetActive(false);
                return;
            }
        }
    }

    void CloseSeedFace()
    {
        SeedFace_.SetActive(false);
    }
   
    /// <summary>
    /// On the farm tab this updates countdowns every frame. Each growing plot shows its remaining
    /// time, and a plot just matured refreshes its image once.
    /// </summary>
    private void Update()
    {
        if (Pm_state == PetMenu.PetFarm)
        {
            for (int i = 0; i < PetUI.MaxFeildCount; i++)
            {
                if (MainPlayer.Instance.farm_land[i] == null || !MainPlayer.Instance.farm_land[i].IsPlanted())
                {
                    continue;
                }
                if (!MainPlayer.Instance.farm_land[i].IsMture())
                {
                    uint mtimer = MainPlayer.Instance.farm_land[i].GetMtureTime();
                    // A zero time leaves the label as it was.
                    if (mtimer > 0)
                    {
                        feildLevels[i].text = XYTime.GetCountDownHourStr(mtimer);
                    }
                }
                else if (!string.IsNullOrEmpty(feildLevels[i].text))
                {
                    // A non-empty label on a mature plot marks that the image still shows the
                    // young crop. Clearing the label afterwards keeps this refresh from repeating
                    // each frame.
                    UpdateSingleFeild(i);
                    feildLevels[i].text = string.Empty;
                }
            }
        }
    }
    #endregion
    #region 预览
    /// <summary>
    /// Always starts at entry 1 with the back button enabled. The model reuses Pet_ro under
    /// model_tf, so other tabs rebuild it because the parent differs.
    /// </summary>
    void PreviewClick(bool active)
    {
        if (!active) return;
        PreviewLevel_ = 1;
        Pm_state = PetMenu.Preview;
        UpdateFaceActive();
        BackParent_.SetActive(false);
        forntBtn.isEnabled = false;
        backBtn.isEnabled = true;
        Petname.text = Global.config.horse_avatar.horses[1].horse_name;
        CreatePetModel(Global.config.horse_avatar.horses[1].horse_avatar, model_tf, ref Pet_ro);
        if (Global.edition_type == 2 || Global.edition_type == 4)
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), 1);
        }
        else
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), XYIntegerToChinese.General.Execute(1));
        }
        
        StopAutoAdvance();
        StopAutoEquipUp();
    }

    /// <summary>
    /// Steps down to entry 1 and no lower. For example, with 6 entries, going from 2 to 1 disables
    /// the front button and keeps the back button enabled.
    /// </summary>
    void FrontClick()
    {
        HorseAvatarConf[] confs = Global.config.horse_avatar.horses;
        if ( PreviewLevel_ <=1 || confs == null)
        {
            return;
        }
        PreviewLevel_--; 
        Petname.text = confs[PreviewLevel_].horse_name;
        CreatePetModel(confs[PreviewLevel_].horse_avatar, model_tf, ref Pet_ro);
        forntBtn.isEnabled = PreviewLevel_ > 1 ? true : false;
        backBtn.isEnabled = PreviewLevel_ < confs.Length - 1 ? true : false;

        if (Global.edition_type == 2 || Global.edition_type == 4)
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), PreviewLevel_);
        }
        else
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), XYIntegerToChinese.General.Execute(PreviewLevel_));
        }
    }

    /// <summary>
    /// Steps up to entry Length - 1 and no higher. For example, with 6 entries, going from 4 to 5
    /// disables the back button and enables the front button.
    /// </summary>
    void BackClick()
    {
        HorseAvatarConf[] confs = Global.config.horse_avatar.horses;
        
        if ( confs == null || PreviewLevel_ >= confs.Length - 1)
        {
            return;
        }
        PreviewLevel_++;
        Petname.text = confs[PreviewLevel_].horse_name;
        CreatePetModel(confs[PreviewLevel_].horse_avatar, model_tf, ref Pet_ro);
        forntBtn.isEnabled = PreviewLevel_ > 1 ? true : false;
        backBtn.isEnabled = PreviewLevel_ < confs.Length - 1 ? true : false;

        if (Global.edition_type == 2 || Global.edition_type == 4)
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), PreviewLevel_);
        }
        else
        {
            Level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PET_LEVEL), XYIntegerToChinese.General.Execute(PreviewLevel_));
        }
    }
    #endregion
}
