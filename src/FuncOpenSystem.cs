/*
 * Defines the feature-unlock IDs as int constants, each tagged with a DefineFuncOpenAttribute
 * holding a function id, quest id, icon, text, target type and optionally a static method to run
 * afterwards. The static constructor reflects over these constants into FuncValue_tool. Init
 * merges quest IDs from config, copies every entry whose guide flag is not yet set into
 * FuncValues, the pending list, and subscribes to guide-flag and camp changes. When a flag becomes
 * set while in a city, CheckAllCanOpen passes each pending entry to FuncOpenSystemUI and removes
 * it, so each effect plays once. A per-ID Action<int> array lets other code listen for a specific
 * opening.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

//自定义enum
//[type1(args1), type2(args2),...] eunmname = xxx;


[AttributeUsage(AttributeTargets.Field)]
public class DefineFuncOpenAttribute : EditorEnumAttribute
{
    /// <summary>
    /// Receiver and Method name a public static, parameterless method that FuncOpenSystemUI.Close
    /// finds by name through reflection and invokes after the effect.
    /// </summary>
    public Type Receiver = null;
    public string Method = string.Empty;
    /// <summary>
    /// -1 is the default; Init may replace it with a quest id from config.
    /// </summary>
    public int QuestID = -1;
    public FuncOpenDefine.TargetType te;
    public Vector3 TargetPos = Vector3.zero;

    /// <summary>
    /// Without a Receiver, Close starts the next queued effect right away.
    /// </summary>
    public DefineFuncOpenAttribute(int funcid, int questid, string Iconname, string text, FuncOpenDefine.TargetType te)
        : base(funcid, text, Iconname)
    {
        QuestID = questid;
        this.te = te;
    }

    public DefineFuncOpenAttribute(int funcid, int questid, string Iconname, string text,
Type Receiver, string m, FuncOpenDefine.TargetType te)
        : base(funcid, text, Iconname)
    {
        this.Receiver = Receiver;
        Method = m;
        QuestID = questid;
        this.te = te;
    }
}



public class FuncOpenDefine
{
    public enum TargetType
    {
        FUNCUI,
        ELITEDUNGEON,
        AWARD,
        SOULTEMPLE,
    }

    /// <summary>
    /// The constant's value (100) is the dictionary key and guide flag id; the first attribute
    /// argument (1) becomes funcID_, which several constants share.
    /// </summary>
    [DefineFuncOpenAttribute(1, 10, "icon_zhuangbei", "装备开启", typeof(MianFaceUI), "NoviceGuideEquipStrengthen_static", TargetType.FUNCUI)]
    public const int Func_Equip = 100;

    ///Tab_Forge 锻打 (_Tab_Forge_name_) 装备有装备锻打功能 
    [DefineFuncOpenAttribute(1, 31, "icon_qianghua", "装备锻造开启", typeof(MianFaceUI), "NoviceGuideEquipForge_static", TargetType.FUNCUI)]
    public const int Tab_EquipForge = 101;

    ///Tab_Compose 进阶(_Tab_Compose_name_) 装备有装备进阶功能 
    [DefineFuncOpenAttribute(1, 30, "icon_hecheng", "装备进阶开启", typeof(MianFaceUI), "NoviceGuideEquipCombine_static", TargetType.FUNCUI)]
    public const int Tab_EquipConbine = 102;

    /// <summary>
    /// Shares quest 10 and icon with Func_Equip.
    /// </summary>
    [DefineFuncOpenAttribute(1, 10, "icon_zhuangbei", "装备洗炼开启", typeof(MianFaceUI), "NoviceGuideEquipRandomP_static", TargetType.FUNCUI)]
    public const int Tab_EquipRandom = 103;

    ///Tab_Soul 战魂(_Tab_Soul_name_) 战魂主界面
    [DefineFuncOpenAttribute(2, 22, "icon_zhanhun", "战魂开启", typeof(MianFaceUI), "NoviceGuideSoul_static", TargetType.FUNCUI)]
    public const int Func_Soul = 104;

    ///Tab_SoulUp 培养(_Tab_SoulUp_name_)  战魂界面培养
    [DefineFuncOpenAttribute(2, 24, "icon_zhanhun", "战魂培养开启", typeof(MianFaceUI), "NoviceGuideSoulUp_static", TargetType.FUNCUI)]
    public const int Tab_SoulUp = 105;


    ///Tab_QinglongSoulDeploy 青龙(_Tab_QinglongSoulDeploy_name_)  战魂外观
    [DefineFuncOpenAttribute(2, 22, "icon_qinglong", "战魂青龙炼阵开启", typeof(MianFaceUI), "NoviceGuideSoulDeploy_static", TargetType.FUNCUI)]
    public const int Tab_SoulDeploy_QL = 106;

    ///Tab_BaihuSoulDeploy 白虎(_Tab_BaihuSoulDeploy_name_)  战魂外观
    [DefineFuncOpenAttribute(2, 22, "icon_baihu", "战魂白虎炼阵开启", TargetType.FUNCUI)]
    public const int Tab_SoulDeploy_BH = 107;

    ///Tab_ZhuqueSoulDeploy 朱雀(_Tab_ZhuqueSoulDeploy_name_)  战魂外观
    [DefineFuncOpenAttribute(2, 22, "icon_zhuque", "战魂朱雀炼阵开启", TargetType.FUNCUI)]
    public const int Tab_SoulDeploy_ZQ = 108;

    ///Tab_XuanwuSoulDeploy 玄武(_Tab_XuanwuSoulDeploy_name_)  战魂外观
    [DefineFuncOpenAttribute(2, 22, "icon_xuanwu", "战魂玄武炼阵开启", TargetType.FUNCUI)]
    public const int Tab_SoulDeploy_XW = 109;


    ///Func_Pet 坐骑(_Func_Pet_name_) 坐骑主界面
    [DefineFuncOpenAttribute(3, -1, "icon_zuoji", "坐骑开启", TargetType.FUNCUI)]
    public const int Func_Pet = 110;

    ///Tab_PetAdvance 坐骑进阶(_Tab_PetAdvance_name_) 坐骑界面进阶
    [DefineFuncOpenAttribute(3, -1, "icon_zuoji", "坐骑进阶开启", TargetType.FUNCUI)]
    public const int Tab_PetAdvance = 111;

    ///Tab_PetUp 坐骑培养(_Tab_PetUp_name_) 坐骑界面培养
    [DefineFuncOpenAttribute(3, -1, "icon_zuoji", "坐骑培养开启", TargetType.FUNCUI)]
    public const int Tab_PetUp = 112;

    ///Tab_Pet 坐骑外观(_Tab_Pet_name_) 坐骑外观
    [DefineFuncOpenAttribute(3, -1, "icon_zuoji", "坐骑外观开启", TargetType.FUNCUI)]
    public const int Tab_Pet = 113;

    ///Tab_PetEquip 坐骑装备(_Tab_PetEquip_name_) 坐骑装备界面
    [DefineFuncOpenAttribute(3, -1, "icon_zuoji", "坐骑装备开启", TargetType.FUNCUI)]
    public const int Tab_PetEquip = 114;

    //Func_Group 帮会(_Func_Group_name_) 帮会主界面
    [DefineFuncOpenAttribute(5, -1, "icon_banghui", "帮会开启", TargetType.FUNCUI)]
    public const int Func_Group = 116;

    /// <summary>
    /// IsOpen returns false for this id, CheckAllCanOpen skips it and StartOpenSystemEffect returns
    /// early, so DoSingleOpenEffect only removes it from FuncValues without an effect or event.
    /// </summary>
    [DefineFuncOpenAttribute(6, -1, "icon_guojia", "国家开启", TargetType.FUNCUI)]
    public const int Func_Camp = 117;

    [DefineFuncOpenAttribute(11, -1, "icon_xunbao2", "天书开启", typeof(MianFaceUI), "NoviceGuideERSkyBook_static", TargetType.FUNCUI)]
    public const int Tab_ERSkyBook = 118;

    /// <summary>
    /// Tab_ERSkyBook_2 through _5 share function id 11 and text with Tab_ERSkyBook, but have no
    /// guide method.
    /// </summary>
    [DefineFuncOpenAttribute(11, -1, "icon_xunbao2", "天书开启新位置", TargetType.FUNCUI)]
    public const int Tab_ERSkyBook_2 = 119;

    [DefineFuncOpenAttribute(11, -1, "icon_xunbao2", "天书开启新位置", TargetType.FUNCUI)]
    public const int Tab_ERSkyBook_3 = 120;

    [DefineFuncOpenAttribute(11, -1, "icon_xunbao2", "天书开启新位置", TargetType.FUNCUI)]
    public const int Tab_ERSkyBook_4 = 121;

    [DefineFuncOpenAttribute(11, -1, "icon_xunbao2", "天书开启新位置", TargetType.FUNCUI)]
    public const int Tab_ERSkyBook_5 = 122;

    //Tab_Stars_1 天枢(fun_content4_name) 占星贪狼界面
    [DefineFuncOpenAttribute(10, -1, "icon_tanlang", "占星贪狼开启", typeof(MianFaceUI), "NoviceGuideEquipStars_static", TargetType.FUNCUI)]
    public const int Tab_Stars_1 = 123;

    //Tab_Stars_2 玉衡(fun_content5_name) 占星破军界面
    [DefineFuncOpenAttribute(10, -1, "icon_pojun", "占星破军开启", TargetType.FUNCUI)]
    public const int Tab_Stars_2 = 124;

    //Tab_Stars_3 开阳(fun_content6_name) 占星计都界面
    [DefineFuncOpenAttribute(10, -1, "icon_jidu", "占星计都开启", TargetType.FUNCUI)]
    public const int Tab_Stars_3 = 125;

    //Tab_Stars_4 瑶光(fun_content7_name) 占星七杀界面
    [DefineFuncOpenAttribute(10, -1, "icon_qisha", "占星七杀开启", TargetType.FUNCUI)]
    public const int Tab_Stars_4 = 126;

    //Tab_Stars_5 洞明(fun_content8_name) 占星罗睺界面
    [DefineFuncOpenAttribute(10, -1, "icon_luohou", "占星罗睺开启", TargetType.FUNCUI)]
    public const int Tab_Stars_5 = 127;

    //MianFace_EliteDungeon 群英会(_MianFace_EliteDungeon_name_) 在主界面图标上活动倒计时按钮
    [DefineFuncOpenAttribute(-1, -1, "icon_huodong", "群英会开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_EliteDungeon = 128;

    //MianFace_BOAT_ARROW 草船借箭(fun_main_content3_name)  在主界面图标上活动倒计时按钮
    [DefineFuncOpenAttribute(-1, -1, "icon_jian", "草船借箭开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_BOAT_ARROW = 130;

    //MianFace_OFFLINE_ARENA 离线竞技(fun_main_content4_name)  在主界面图标上活动倒计时按钮
    [DefineFuncOpenAttribute(-1, -1, "icon_gongji", "竞技场开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_OFFLINE_ARENA = 131;

    //MianFace_ONLINE_ARENA 在线竞技(fun_main_content5_name)  在主界面图标上活动倒计时按钮
    [DefineFuncOpenAttribute(-1, -1, "icon_gongji", "沙场点将开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_ONLINE_ARENA = 132;

    //MianFace_KING_DEFENCE 汉帝(fun_main_content6_name)  在主界面图标上活动倒计时按钮
    [DefineFuncOpenAttribute(-1, -1, "icon_huodong", "守卫汉帝开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_KING_DEFENCE = 133;

    //MianFace_MoneyTree 摇钱树(fun_main_content11_name)  在主界面点击进入摇钱树界面
    [DefineFuncOpenAttribute(-1, -1, "icon_yaoqianshu", "摇钱树开启", TargetType.AWARD)]
    public const int MianFace_MoneyTree = 134;

    //mian_face_onlinegift 在线抽奖(fun_main_content12_name)  在主界面点击进入在线抽奖界面
    [DefineFuncOpenAttribute(-1, -1, "icon_zaixianchoujiang", "在线抽奖开启", TargetType.AWARD)]
    public const int MianFace_OnlineAward = 135;

    //MianFace_SoulTemple 战神殿(fun_main_content9_name)  在主界面点击战神殿图标进入可扫荡战神殿
    [DefineFuncOpenAttribute(-1, -1, "icon_zhanhundian", "战神殿开启", typeof(MianFaceUI), "NoviceFirstSoulTemple_static", TargetType.SOULTEMPLE)]
    public const int MianFace_SoulTemple = 136;

    //战神塔
    [DefineFuncOpenAttribute(-1, -1, "icon_huodong", "战神塔开启", TargetType.ELITEDUNGEON)]
    public const int MianFace_MARSTOWER = 137;

    /// Func_Wing 羽翼(_Func_Wing_name_) 拥有羽翼功能 	出生获取
    [DefineFuncOpenAttribute(12, -1, "icon_yuyi", "羽翼开启", typeof(MianFaceUI), "NoviceGuideWing_static", TargetType.FUNCUI)]
    public const int Func_Wing = 138;

    //Func_Avtar 时装(_Func_Avtar_name_) 拥有时装功能
    [DefineFuncOpenAttribute(7, -1, "icon_shizhuang", "时装开启", TargetType.FUNCUI)]
    public const int Func_Avtar = 139;

    //神兵(_Func_Weapon_name_)  
    [DefineFuncOpenAttribute(13, -1, "shenbing", "神兵开启", TargetType.FUNCUI)]
    public const int Func_Weapon = 140;

    /// <summary>
    /// Sizes FuncOpenEvent, so every id passed to Reg, Unreg or Raise must be below 141; the
    /// constants run from 100 to 140, and a larger id throws IndexOutOfRangeException.
    /// </summary>
    public const int MaxFunc = 141;

    /// <summary>
    /// A struct, so a value read from a dictionary is a copy; Init writes the changed copy back
    /// under the same key.
    /// </summary>
    public struct FuncValue
    {
        public string Icon;
        public string Desc_;
        public int QuestID;

        public Type Receiver;
        public string Method;
        public TargetType te;
        public int funcID_;

        public bool is_open;    //开启
    }

    /// <summary>
    /// 缓存开启的相关功能条件
    /// </summary>
    static readonly Dictionary<int, FuncValue> FuncValues = new Dictionary<int, FuncValue>();
    /// <summary>
    /// Full table built once by the static constructor; FuncValues is the subset still waiting to
    /// play.
    /// </summary>
    static readonly Dictionary<int, FuncValue> FuncValue_tool = new Dictionary<int, FuncValue>();

    //-- 功能监听 --
    static System.Action<int>[] FuncOpenEvent = new System.Action<int>[MaxFunc];		//功能开启事件

    /// <summary>
    /// GetFields returns public fields only, so every public field here must be an int for the cast
    /// to succeed; the dictionaries and the event array are private and are not seen. When no
    /// DefineFuncOpenAttribute is found for a value, that field is skipped; two fields with the
    /// same value would make Add throw.
    /// </summary>
    static FuncOpenDefine()
    {
        FieldInfo[] fieldS = typeof(FuncOpenDefine).GetFields();
        for (int i = 0; i < fieldS.Length; i++)
        {
            int id = (int)fieldS[i].GetValue(null);
            DefineFuncOpenAttribute arr = EditorEnumDescribe<FuncOpenDefine>.Get(id) as DefineFuncOpenAttribute;
            if (arr == null)
                continue;

            FuncValue fv = new FuncValue()
            {
                Icon = arr.Display,
                Receiver = arr.Receiver,
                Method = arr.Method,

                QuestID = arr.QuestID,
                Desc_ = arr.Name,
                te = arr.te,
                funcID_ = arr.ID
            };
            FuncValue_tool.Add(id, fv);
        }
    }

    /// <summary>
    ///  初始化等级跟任务对应表
    /// </summary>
    public static void Init()
    {
        // Accept quest is applied first and commit quest second, so commit wins: accept 12 and
        // commit 15 gives 15, accept 12 and commit 0 gives 12, both 0 keeps the attribute's quest.
        if (Global.config.open_system.all != null)
        {
            for (int i = 0; i < Global.config.open_system.all.Length; ++i)
            {
                SingleOpenConfig open_config = Global.config.open_system.all[i];
                FuncValue fv;
                if (FuncValue_tool.TryGetValue(open_config.tag, out fv))
                {
                    if (open_config.accept_questid > 0)
                        fv.QuestID = open_config.accept_questid;
                    if (open_config.commit_questid > 0)
                        fv.QuestID = open_config.commit_questid;    //提交任务ID优先

                    FuncValue_tool[open_config.tag] = fv;
                }
            }
            // Clearing the config array makes the merge happen once; later Init calls only rebuild
            // FuncValues.
            Global.config.open_system.all = null;
        }

        // Features whose guide flag is already set are left out, so their popup does not play
        // again after login.
        FuncValues.Clear();
        foreach (KeyValuePair<int, FuncValue> kv in FuncValue_tool)
        {
            if (MainPlayer.Instance.IsGuideFlagSet(kv.Key))
            {
                continue;
            }
            FuncValues.Add(kv.Key, kv.Value);
        }

        // Each Init call subscribes again; RemoveEvent removes one subscription.
        RegisterEvent();
    }

    public static void RegBaseFuncOpenEvent(System.Action<int> handler, params int[] property_types)
    {
        // Adding to a null array slot creates the delegate, so no prior setup per id is needed.
        for (int i = 0; i < property_types.Length; i++)
            FuncOpenEvent[property_types[i]] += handler;
    }

    public static bool IsOpen(int id)
    {
        // 国家系统检查已经迁移走,此处始终返回false
        if (id == Func_Camp)
            return false;
        // 时装系统检查已经迁移走,此处始终返回false      
        if (id == Func_Avtar)
            return false;
        // 神兵系统检查已经迁移走,此处始终返回false  
        if (id == Func_Weapon)
            return false;

        // Reads the guide flag directly, so an id counts as open even while its popup is still
        // pending in FuncValues.
        return MainPlayer.Instance.IsGuideFlagSet(id);
    }

    /// <summary>
    /// Returns the attribute's function id, not the constant: Tab_EquipForge (101) gives 1,
    /// Func_Wing (138) gives 12; an id not in the table gives -1.
    /// </summary>
    public static int GetFuncID(int id)
    {
        if (FuncValue_tool.ContainsKey(id) && !FuncValue_tool[id].Equals(null))
        {
            return FuncValue_tool[id].funcID_;
        }
        return -1;
    }

    /// <summary>
    /// Uses FuncValue_tool, so it works for features already opened; the quest id is the one after
    /// Init's config merge.
    /// </summary>
    public static QuestReference GetOpenQuest(int id)
    {
        QuestReference qr = null;
        if (FuncValue_tool.ContainsKey(id))
        {
            FuncValue fv = FuncValue_tool[id];
            qr = Global.quest_mgr.GetReference(fv.QuestID);
        }

        return qr;
    }

    public static void UnregBaseFuncOpenEvent(System.Action<int> handler, params int[] property_types)
    {
        for (int i = 0; i < property_types.Length; i++)
            FuncOpenEvent[property_types[i]] -= handler;
    }

    /// <summary>
    /// Calls every handler registered for this id and passes the id back to them.
    /// </summary>
    public static void RaiseBaseFuncOpenEvent(int id)
    {
        if (FuncOpenEvent[id] != null)
            FuncOpenEvent[id](id);
    }
    #region 监听
    private static void RegisterEvent()
    {
        if (MainPlayer.Instance != null)
        {
            // The flag-change handler takes no arguments and rescans the whole pending list.
            MainPlayer.Instance.GuideFlagChanged += CheckAllCanOpen;
            MainPlayer.Instance.RegBasePropertyHandler(ChechCampOpen, (int)RoleAttributeType.ATTR_CAMP);
        }
    }

    public static void RemoveEvent()
    {
        if (MainPlayer.Instance != null)
        {
            MainPlayer.Instance.GuideFlagChanged -= CheckAllCanOpen;
            MainPlayer.Instance.UnregBasePropertyHandler(ChechCampOpen, (int)RoleAttributeType.ATTR_CAMP);
        }
    }
    #endregion

    /// <summary>
    /// Outside the game or a city it does nothing, and the pending entries wait for a later flag
    /// change. Matching ids are collected into a list first because removing from a Dictionary
    /// while enumerating it throws InvalidOperationException.
    /// </summary>
    public static void CheckAllCanOpen()
    {
        if (!GameManager.isInGame || !World.IsCity())
            return;
        List<int> lis = new List<int>();
        foreach (var kv in FuncValues)
        {
            int gat = kv.Key;
            if (!MainPlayer.Instance.IsGuideFlagSet(gat))
                continue;
            if (gat == Func_Camp)
                continue;
            lis.Add(gat);
        }
        for (int i = 0; i < lis.Count; i++)
        {
            // The first call shows the popup; later calls in this loop are queued inside
            // FuncOpenSystemUI while one is playing.
            FuncOpenSystemUI.StartOpenSystemEffect(lis[i], FuncValues[lis[i]]);
            FuncValues.Remove(lis[i]);
        }
        lis.Clear();
        lis = null;
    }

    public static void ChechCampOpen(ClientRole cr = null, int stateType = 2, object oldValue = null)
    {
        // The ContainsKey check keeps DoSingleOpenEffect from hitting a missing key once the camp
        // entry has been removed.
        if (FuncValues.ContainsKey(Func_Camp) && MainPlayer.Instance.Camp != Func_Equip)
        {
            DoSingleOpenEffect(Func_Camp);
        }
    }

    /// <summary>
    /// The caller must make sure gat is still in FuncValues; otherwise the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static void DoSingleOpenEffect(int gat)
    {
        if (!GameManager.isInGame || !World.IsCity() || !MainPlayer.Instance.IsGuideFlagSet(gat))
            return;

        FuncOpenSystemUI.StartOpenSystemEffect(gat, FuncValues[gat]);
        FuncValues.Remove(gat);
    }


    /// <summary>
    /// 检查开启该功能的任务是否已完成,未完成时提示玩家
    /// </summary>
    /// <param name="funcDefineID"></param>
    /// <param name="funcName"></param>
    /// <returns></returns>
    public static bool CheckFuncOpenWithNotice(int funcDefineID, string funcName)
    {
        // Returns false with no prompt when the feature has no quest reference; returns true only
        // when the quest has been completed at least once, and otherwise shows a prompt built from
        // the quest name and funcName.
        QuestReference qr = GetOpenQuest(funcDefineID);
        if (qr == null)
        {
            return false;
        }
        if (MainPlayer.Instance.GetQuestCompleteCount(qr) <= 0)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.COMPLETE_QUEST_PROMPT), 
                qr.Name, funcName), false, 0, 40, 1.5f);
            return false;
        }
        return true;
    }

}
