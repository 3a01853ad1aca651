/*
 * Maps rows of the config tables onto C# objects, one class per table. Each LoadReference reads
 * named columns through ResourceUtilReader.GetValueByCol. Numbers go through TryParse, which
 * leaves 0 when a cell is empty or malformed. Flags are true only for the exact text "1".
 * Structured columns become typed arrays through StructListToXML. A conversion failure is rethrown
 * as a new Exception carrying the row's ID, which stops that row's load. A few classes add small
 * read helpers, such as clamped index lookups and a lazily built dictionary.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One row of the role table: players by occupation and level, NPCs and monsters. Name is kept
/// in the base, Table.RoleReference.
/// </summary>
public class RoleReference : Table.RoleReference
{
    /// <summary>
    /// Row key, which RoleReferenceManager returns from GetID.
    /// </summary>
    [EditorAttribute("ID,40")]
    public int ID;

    /// <summary>
    /// Short fields go through Int16.TryParse, which fails on values outside -32768 to 32767 and
    /// leaves 0 rather than truncating.
    /// </summary>
    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    /// <summary>
    /// Stored 1-based. RoleReferenceManager subtracts 1 before using it as the first index of
    /// Global.player_property.
    /// </summary>
    [EditorAttribute("职业,60")]
    public int Occupation;

    /// <summary>
    /// Second index of Global.player_property. Rows with Level 0 are never copied there.
    /// </summary>
    [EditorAttribute("等级,40")]
    public int Level;

    [EditorAttribute("阵营,60")]
    public int Camp;

    [EditorAttribute("头像,100")]
    public string Icon;

    [EditorAttribute("资源路径,150")]
    public string Resource;

    [EditorAttribute("外观缩放(%),60")]
    public int apprscale;

    [EditorAttribute("身体半径(1/100),60")]
    public int BodyRadius;

    [EditorAttribute("物件AI,60")]
    public bool isObjectAI;

    [EditorAttribute("怪物类型,60")]
    public int monster_type;

    [EditorAttribute("升级经验,80")]
    public int nextlevelexp;

    /// <summary>
    /// Column names passed to GetValueByCol must match the table header exactly. This loader has no
    /// structured columns, so an unparsable cell leaves a default value instead of throwing.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Occupation"), out this.Occupation);
        Int32.TryParse(resource_reader.GetValueByCol("Level"), out this.Level);
        Int32.TryParse(resource_reader.GetValueByCol("Camp"), out this.Camp);
        this.Icon = resource_reader.GetValueByCol("Icon");
        this.Resource = resource_reader.GetValueByCol("Resource");
        Int32.TryParse(resource_reader.GetValueByCol("apprscale"), out this.apprscale);
        Int32.TryParse(resource_reader.GetValueByCol("BodyRadius"), out this.BodyRadius);
        // Only the exact string "1" sets the flag; "true", "TRUE" or a blank cell all read as
        // false.
        this.isObjectAI = resource_reader.GetValueByCol("isObjectAI") == "1";
        Int32.TryParse(resource_reader.GetValueByCol("monster_type"), out this.monster_type);
        Int32.TryParse(resource_reader.GetValueByCol("nextlevelexp"), out this.nextlevelexp);
    }
}

/// <summary>
/// One row of the title (成就) table.
/// </summary>
public class TitleReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    /// <summary>
    /// Parsed from an XML cell into a typed array by StructListToXML during LoadReference.
    /// </summary>
    [EditorAttribute("达成条件,200")]
    public TitleConditionConfig[] Condition;

    [EditorAttribute("图标,100")]
    public string Icon;

    [EditorAttribute("说明,300")]
    public string Comment;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        // ID is parsed before the try block so that the wrapping exception can name the failing
        // row.
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        try
        {
            // The element type is looked up by a string literal. Renaming TitleConditionConfig
            // therefore also requires changing this text.
            System.Type stype = StructListToXML.GetStructListType("TitleConditionConfig[]");
            string str = resource_reader.GetValueByCol("Condition");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.Condition = (TitleConditionConfig[])arry;
        }
        catch (Exception e)
        {
            // The new exception holds the original only in its message text, not as
            // InnerException. Loading stops here, so Icon and Comment are never read for this row.
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.Icon = resource_reader.GetValueByCol("Icon");
        this.Comment = resource_reader.GetValueByCol("Comment");
    }
}

/// <summary>
/// One row of the skill table.
/// </summary>
public class SkillReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("技能类型,60")]
    public int Type;

    [EditorAttribute("触发类型,60")]
    public int TriggerType;

    [EditorAttribute("作用对象,60")]
    public int Filter;

    [EditorAttribute("忽略公共CD,60")]
    public bool IgnorePublicCD;

    [EditorAttribute("图标,100")]
    public string Icon;

    [EditorAttribute("冷却(毫秒),60")]
    public int CoolDown;

    [EditorAttribute("施放距离,60")]
    public float Distance;

    [EditorAttribute("目标类型,60")]
    public int TargetType;

    [EditorAttribute("动作,100")]
    public string Action;

    [EditorAttribute("等级效果,200")]
    public SkillLevelConfig[] level_effect;

    [EditorAttribute("技能描述,300")]
    public string SkillDesc;

    [EditorAttribute("效果描述,300")]
    public string EffectDesc;

    /// <summary>
    /// These enums are not used by the loader. Type, TriggerType and Filter are stored as plain
    /// ints, so any integer in the table loads unchanged.
    /// </summary>
    public enum TriggerTypes
    {
        TRIGGER_NORMAL = 0,
        TRIGGER_LSHIFT = 1,
    }

    public enum SkillType
    {
        Normal = 0,
        Special = 1,
    }

    public enum FilterType
    {
        All = 0,
        PVP = 1,
        PVE = 2,
    }
    /// <summary>
    /// Scalar columns are read first and level_effect near the end. This way a malformed level
    /// table still reports the already parsed ID.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Type"), out this.Type);
        Int32.TryParse(resource_reader.GetValueByCol("TriggerType"), out this.TriggerType);
        Int32.TryParse(resource_reader.GetValueByCol("Filter"), out this.Filter);
        // Same flag rule as elsewhere: only "1" gives true.
        this.IgnorePublicCD = resource_reader.GetValueByCol("IgnorePublicCD") == "1";
        this.Icon = resource_reader.GetValueByCol("Icon");
        Int32.TryParse(resource_reader.GetValueByCol("CoolDown"), out this.CoolDown);
        // Single.TryParse follows the current culture, so the decimal separator in this cell must
        // match the culture of the running process.
        Single.TryParse(resource_reader.GetValueByCol("Distance"), out this.Distance);
        Int32.TryParse(resource_reader.GetValueByCol("TargetType"), out this.TargetType);
        this.Action = resource_reader.GetValueByCol("Action");
        // A failure here aborts the rest of the load, so SkillDesc and EffectDesc stay unset for
        // that row.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("SkillLevelConfig[]");
            string str = resource_reader.GetValueByCol("level_effect");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.level_effect = (SkillLevelConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.SkillDesc = resource_reader.GetValueByCol("SkillDesc");
        this.EffectDesc = resource_reader.GetValueByCol("EffectDesc");
    }
}

/// <summary>
/// One row of the map table.
/// </summary>
public class MapReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("地图类型,60")]
    public int Type;

    [EditorAttribute("阵营,60")]
    public int Camp;

    [EditorAttribute("最大人数,60")]
    public int MaxPlayer;

    [EditorAttribute("最低等级,60")]
    public int NeedLevelMin;

    [EditorAttribute("推荐等级,60")]
    public int RecommendLevel;

    [EditorAttribute("免费次数,60")]
    public int FreeEnterCount;

    [EditorAttribute("军令消耗,60")]
    public int MilitaryOrderPay;

    [EditorAttribute("经验奖励,60")]
    public int ExpAward;

    [EditorAttribute("铜钱奖励,60")]
    public int MoneyAward;

    [EditorAttribute("复活消耗,60")]
    public int ReliveCost;

    [EditorAttribute("复活倒计时,60")]
    public int ReliveCountDown;

    [EditorAttribute("宽,60")]
    public float Width;

    [EditorAttribute("高,60")]
    public float Height;

    /// <summary>
    /// May hold fewer entries than callers ask for. GetMapPos guards both a null array and a short
    /// one.
    /// </summary>
    [EditorAttribute("位置,200")]
    public MapPosConfig[] MapPos;

    [EditorAttribute("掉落,200")]
    public DropTableConfig[] DropItem;

    [EditorAttribute("完成条件,200")]
    public string CompleteCondition1;

    [EditorAttribute("场景图,100")]
    public string SceneMapFilename;

    [EditorAttribute("雷达图,100")]
    public string RadarFilename;

    [EditorAttribute("说明,300")]
    public string MapDesc;

    /// <summary>
    /// Entries a day: the free entries.
    /// </summary>
    public int EnterCount
    {
        // A read-only alias of FreeEnterCount; MilitaryOrderPay and the other cost columns do not
        // change it.
        get { return FreeEnterCount; }
    }

    /// <summary>
    /// The index-th position of MapPos (e.g. 2 = the entry warp point); null when there is none.
    /// </summary>
    public MapPosConfig GetMapPos(int index)
    {
        // Checks null and both bounds, so any index returns an entry or null without throwing.
        if (MapPos == null || index < 0 || index >= MapPos.Length)
            return null;
        return MapPos[index];
    }
    /// <summary>
    /// Reads the scalar columns first, then the two structured ones, then the file names and
    /// description.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Type"), out this.Type);
        Int32.TryParse(resource_reader.GetValueByCol("Camp"), out this.Camp);
        Int32.TryParse(resource_reader.GetValueByCol("MaxPlayer"), out this.MaxPlayer);
        Int32.TryParse(resource_reader.GetValueByCol("NeedLevelMin"), out this.NeedLevelMin);
        Int32.TryParse(resource_reader.GetValueByCol("RecommendLevel"), out this.RecommendLevel);
        Int32.TryParse(resource_reader.GetValueByCol("FreeEnterCount"), out this.FreeEnterCount);
        Int32.TryParse(resource_reader.GetValueByCol("MilitaryOrderPay"), out this.MilitaryOrderPay);
        Int32.TryParse(resource_reader.GetValueByCol("ExpAward"), out this.ExpAward);
        Int32.TryParse(resource_reader.GetValueByCol("MoneyAward"), out this.MoneyAward);
        Int32.TryParse(resource_reader.GetValueByCol("ReliveCost"), out this.ReliveCost);
        Int32.TryParse(resource_reader.GetValueByCol("ReliveCountDown"), out this.ReliveCountDown);
        Single.TryParse(resource_reader.GetValueByCol("Width"), out this.Width);
        Single.TryParse(resource_reader.GetValueByCol("Height"), out this.Height);
        // The two structured columns are parsed in turn. If MapPos fails, DropItem and the
        // remaining string columns are never read, and the exception names the row's ID.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("MapPosConfig[]");
            string str = resource_reader.GetValueByCol("MapPos");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.MapPos = (MapPosConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("DropTableConfig[]");
            string str = resource_reader.GetValueByCol("DropItem");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.DropItem = (DropTableConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.CompleteCondition1 = resource_reader.GetValueByCol("CompleteCondition1");
        this.SceneMapFilename = resource_reader.GetValueByCol("SceneMapFilename");
        this.RadarFilename = resource_reader.GetValueByCol("RadarFilename");
        this.MapDesc = resource_reader.GetValueByCol("MapDesc");
    }
}

/// <summary>
/// One row of the quest table.
/// </summary>
public class QuestReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("任务ID,60")]
    public int QuestId;

    [EditorAttribute("任务分组,60")]
    public int QuestGroup;

    [EditorAttribute("任务类型,60")]
    public int TaskType;

    [EditorAttribute("节日类型,60")]
    public int HolidayType;

    [EditorAttribute("最低等级,60")]
    public int MinPlayerLevel;

    [EditorAttribute("接任务NPC,60")]
    public int StartNpcTypeId;

    [EditorAttribute("交任务NPC,60")]
    public int EndNpcTypeId;

    [EditorAttribute("清除类型,60")]
    public int CleanType;

    [EditorAttribute("重复次数,60")]
    public int RepeatCount;

    [EditorAttribute("不可放弃,60")]
    public bool NoCancel;

    [EditorAttribute("隐藏条件,60")]
    public bool HideCondition;

    [EditorAttribute("条件自动寻路,60")]
    public bool IsAutoMoveEnable_Condition;

    [EditorAttribute("奖励铜钱,60")]
    public int AwardMoney;

    [EditorAttribute("奖励经验,60")]
    public int AwardExp;

    [EditorAttribute("奖励声望,60")]
    public int AwardReputation;

    [EditorAttribute("完成条件,200")]
    public QuestConditionCfg[] ConditionCfg;

    [EditorAttribute("任务描述,300")]
    public string TaskDesc;

    [EditorAttribute("完成描述,300")]
    public string CompleteDesc;

    public const int TASK_TYPE_EMPERORL = 1;
    public const int TASK_TYPE_GROUPTASK = 2;

    /// <summary>
    /// One line per completion condition: its display text (param3) or else the quest's
    /// CompleteDesc. A quest without conditions gives one empty line, which callers show as "talk
    /// to the NPC".
    /// </summary>
    public List<string> GetCompleteDesc(QuestReference qr)
    {
        // Reads only the qr argument, not this instance, so calling it on one quest with another
        // as qr describes the other. A null qr throws NullReferenceException. The result always
        // holds at least one entry, and otherwise exactly one per condition in table order.
        List<string> ret = new List<string>();
        if (qr.ConditionCfg == null || qr.ConditionCfg.Length == 0)
        {
            ret.Add(string.Empty);
            return ret;
        }
        // Example: conditions with param3 "Kill 5" and "" plus CompleteDesc "Report back" give
        // ["Kill 5", "Report back"]. With a null CompleteDesc the second entry would be ""
        // instead.
        foreach (QuestConditionCfg condition in qr.ConditionCfg)
        {
            ret.Add(!string.IsNullOrEmpty(condition.param3) ? condition.param3 : (qr.CompleteDesc ?? string.Empty));
        }
        return ret;
    }
    /// <summary>
    /// Like the other loaders, it sets ID first so the ConditionCfg error message can name the row.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("QuestId"), out this.QuestId);
        Int32.TryParse(resource_reader.GetValueByCol("QuestGroup"), out this.QuestGroup);
        Int32.TryParse(resource_reader.GetValueByCol("TaskType"), out this.TaskType);
        Int32.TryParse(resource_reader.GetValueByCol("HolidayType"), out this.HolidayType);
        Int32.TryParse(resource_reader.GetValueByCol("MinPlayerLevel"), out this.MinPlayerLevel);
        Int32.TryParse(resource_reader.GetValueByCol("StartNpcTypeId"), out this.StartNpcTypeId);
        Int32.TryParse(resource_reader.GetValueByCol("EndNpcTypeId"), out this.EndNpcTypeId);
        Int32.TryParse(resource_reader.GetValueByCol("CleanType"), out this.CleanType);
        Int32.TryParse(resource_reader.GetValueByCol("RepeatCount"), out this.RepeatCount);
        // Three flags, each true only for the exact text "1".
        this.NoCancel = resource_reader.GetValueByCol("NoCancel") == "1";
        this.HideCondition = resource_reader.GetValueByCol("HideCondition") == "1";
        this.IsAutoMoveEnable_Condition = resource_reader.GetValueByCol("IsAutoMoveEnable_Condition") == "1";
        Int32.TryParse(resource_reader.GetValueByCol("AwardMoney"), out this.AwardMoney);
        Int32.TryParse(resource_reader.GetValueByCol("AwardExp"), out this.AwardExp);
        Int32.TryParse(resource_reader.GetValueByCol("AwardReputation"), out this.AwardReputation);
        // A malformed condition cell stops the load before TaskDesc and CompleteDesc are read.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("QuestConditionCfg[]");
            string str = resource_reader.GetValueByCol("ConditionCfg");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ConditionCfg = (QuestConditionCfg[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.TaskDesc = resource_reader.GetValueByCol("TaskDesc");
        this.CompleteDesc = resource_reader.GetValueByCol("CompleteDesc");
    }
}

/// <summary>
/// One row of the soul (战魂) table.
/// </summary>
public class SoulReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("星级,40")]
    public int Star;

    [EditorAttribute("品质,40")]
    public int Quality;

    [EditorAttribute("冷却(毫秒),60")]
    public float CD;

    [EditorAttribute("变身时间,60")]
    public float turn_time;

    [EditorAttribute("技能,200")]
    public SoulSkillConfig[] Skill;

    [EditorAttribute("等级属性,300")]
    public SoulPropertyConfig[] LevelProperty;

    [EditorAttribute("升级消耗,200")]
    public SoulItemConfig[] LevelUpConsume;

    [EditorAttribute("封印产出,200")]
    public SoulItemConfig[] SealedProduce;

    [EditorAttribute("图标,100")]
    public string IconPath;

    /// <summary>
    /// A soul levels in 5 steps per level; the cost of the next step is entry level*5+step.
    /// </summary>
    public SoulItemConfig GetLevelUpConsume(int level, int step)
    {
        // A null or empty table gives a fresh default SoulItemConfig instead of null, so callers
        // can read it directly.
        if (LevelUpConsume == null || LevelUpConsume.Length == 0)
            return new SoulItemConfig();
        // The index is clamped to the array. Example: level 2 and step 3 give index 13, which
        // becomes 9 when there are only 10 entries. A negative sum becomes 0. Out-of-range
        // requests therefore return the first or last cost rather than throwing.
        int index = Math.Max(0, Math.Min(level * 5 + step, LevelUpConsume.Length - 1));
        return LevelUpConsume[index];
    }

    /// <summary>
    /// What sealing a soul of this level gives back: the entry of its level.
    /// </summary>
    public List<SoulItemConfig> GetSealedProduce(int level, int step)
    {
        // Unlike the level-up cost, an out-of-range level is not clamped and yields null. Any list
        // that is returned holds exactly one entry.
        if (SealedProduce == null || level < 0 || level >= SealedProduce.Length)
            return null;
        List<SoulItemConfig> ret = new List<SoulItemConfig>();
        // Indexed by level alone: level 3 returns SealedProduce[3].
        ret.Add(SealedProduce[level]);
        return ret;
    }
    /// <summary>
    /// Parses four structured columns, each in its own try block, in the order Skill,
    /// LevelProperty, LevelUpConsume, SealedProduce. The first failure stops the rest, and IconPath
    /// is not read.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Star"), out this.Star);
        Int32.TryParse(resource_reader.GetValueByCol("Quality"), out this.Quality);
        Single.TryParse(resource_reader.GetValueByCol("CD"), out this.CD);
        Single.TryParse(resource_reader.GetValueByCol("turn_time"), out this.turn_time);
        try
        {
            System.Type stype = StructListToXML.GetStructListType("SoulSkillConfig[]");
            string str = resource_reader.GetValueByCol("Skill");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.Skill = (SoulSkillConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("SoulPropertyConfig[]");
            string str = resource_reader.GetValueByCol("LevelProperty");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.LevelProperty = (SoulPropertyConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            // LevelUpConsume and SealedProduce both use the SoulItemConfig[] element type.
            System.Type stype = StructListToXML.GetStructListType("SoulItemConfig[]");
            string str = resource_reader.GetValueByCol("LevelUpConsume");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.LevelUpConsume = (SoulItemConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("SoulItemConfig[]");
            string str = resource_reader.GetValueByCol("SealedProduce");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.SealedProduce = (SoulItemConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.IconPath = resource_reader.GetValueByCol("IconPath");
    }
}

/// <summary>
/// One row of the sky book (天书) table.
/// </summary>
public class SkyBookReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("品质,40")]
    public int Quality;

    [EditorAttribute("最大等级,60")]
    public short MaxLevel;

    [EditorAttribute("经验,60")]
    public int Exp;

    [EditorAttribute("价格,60")]
    public int Price;

    [EditorAttribute("等级效果,300")]
    public SkyBookEffectConfig[] Effect;

    [EditorAttribute("图标,100")]
    public string IconPath;

    /// <summary>
    /// Cache behind EffectDictConfig; it stays null until the property is first read.
    /// </summary>
    private Dictionary<int, SkyBookEffectConfig> effect_dict_;

    /// <summary>
    /// Effect by level.
    /// </summary>
    public Dictionary<int, SkyBookEffectConfig> EffectDictConfig
    {
        get
        {
            // Built once, on first access. Reassigning Effect afterwards, for example by loading
            // again, does not rebuild it.
            if (effect_dict_ == null)
            {
                effect_dict_ = new Dictionary<int, SkyBookEffectConfig>();
                // A null Effect gives an empty dictionary rather than null.
                if (Effect != null)
                {
                    // Keyed by each entry's level, and a later entry with the same level
                    // overwrites an earlier one. Example: levels 1, 2, 2 give two keys, with the
                    // second level-2 entry kept.
                    foreach (SkyBookEffectConfig e in Effect)
                        effect_dict_[e.level] = e;
                }
            }
            return effect_dict_;
        }
    }
    /// <summary>
    /// Effect is the only structured column and is parsed last before IconPath. A failure there
    /// leaves IconPath unread.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Quality"), out this.Quality);
        Int16.TryParse(resource_reader.GetValueByCol("MaxLevel"), out this.MaxLevel);
        Int32.TryParse(resource_reader.GetValueByCol("Exp"), out this.Exp);
        Int32.TryParse(resource_reader.GetValueByCol("Price"), out this.Price);
        try
        {
            System.Type stype = StructListToXML.GetStructListType("SkyBookEffectConfig[]");
            string str = resource_reader.GetValueByCol("Effect");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.Effect = (SkyBookEffectConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        this.IconPath = resource_reader.GetValueByCol("IconPath");
    }
}

/// <summary>
/// One row of the activity table.
/// </summary>
public class ActivityReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("类别,60")]
    public int Category;

    [EditorAttribute("小助手类型,60")]
    public int AssType;

    [EditorAttribute("最低等级,40")]
    public int MinLevel;

    [EditorAttribute("免费次数,60")]
    public int FreeEnterCount;

    [EditorAttribute("付费次数,60")]
    public int PayEnterCount;

    [EditorAttribute("日常,40")]
    public bool IsDaily;

    [EditorAttribute("热点,40")]
    public bool IsHot;

    [EditorAttribute("持续时间(秒),60")]
    public int TimeLimit;

    /// <summary>
    /// The Begin fields are ints while the End fields below are shorts. All of them go through
    /// TryParse, so empty cells read as 0.
    /// </summary>
    [EditorAttribute("开始星期,60")]
    public int BeginWeekDay;

    [EditorAttribute("开始月,40")]
    public int BeginMonth;

    [EditorAttribute("开始日,40")]
    public int BeginDay;

    [EditorAttribute("开始时,40")]
    public int BeginHour;

    [EditorAttribute("开始分,40")]
    public int BeginMinute;

    [EditorAttribute("结束月,40")]
    public short EndMonth;

    [EditorAttribute("结束日,40")]
    public short EndDay;

    [EditorAttribute("结束时,40")]
    public short EndHour;

    [EditorAttribute("结束分,40")]
    public short EndMinute;

    [EditorAttribute("时间说明,150")]
    public string TimeString;

    [EditorAttribute("奖励说明,200")]
    public string Award;

    [EditorAttribute("图标,100")]
    public string Icon;

    [EditorAttribute("推送图标,100")]
    public string PushIcon;

    /// <summary>
    /// Activity ids named in code.
    /// </summary>
    public enum Activity
    {
        world_boss = 7,
        LimitActShopRebate = 31,
        LimitActShopHalfPrice = 32,
    }

    /// <summary>
    /// Set while the activity runs, with the seconds it has left.
    /// </summary>
    public bool IsOpen;
    /// <summary>
    /// IsOpen and TimeLeft are not table columns. LoadReference never sets them, so after loading
    /// they hold false and 0 until other code changes them.
    /// </summary>
    public int TimeLeft;

    public bool HasTimeLimit
    {
        // A TimeLimit of 0, a negative value or an unparsable cell all mean no limit.
        get { return TimeLimit > 0; }
    }
    /// <summary>
    /// This loader has no structured columns, so no cell format error becomes an exception here.
    /// Bad numeric cells just leave 0.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Category"), out this.Category);
        Int32.TryParse(resource_reader.GetValueByCol("AssType"), out this.AssType);
        Int32.TryParse(resource_reader.GetValueByCol("MinLevel"), out this.MinLevel);
        Int32.TryParse(resource_reader.GetValueByCol("FreeEnterCount"), out this.FreeEnterCount);
        Int32.TryParse(resource_reader.GetValueByCol("PayEnterCount"), out this.PayEnterCount);
        // Both flags follow the same rule: true only for the exact string "1".
        this.IsDaily = resource_reader.GetValueByCol("IsDaily") == "1";
        this.IsHot = resource_reader.GetValueByCol("IsHot") == "1";
        Int32.TryParse(resource_reader.GetValueByCol("TimeLimit"), out this.TimeLimit);
        Int32.TryParse(resource_reader.GetValueByCol("BeginWeekDay"), out this.BeginWeekDay);
        Int32.TryParse(resource_reader.GetValueByCol("BeginMonth"), out this.BeginMonth);
        Int32.TryParse(resource_reader.GetValueByCol("BeginDay"), out this.BeginDay);
        Int32.TryParse(resource_reader.GetValueByCol("BeginHour"), out this.BeginHour);
        Int32.TryParse(resource_reader.GetValueByCol("BeginMinute"), out this.BeginMinute);
        Int16.TryParse(resource_reader.GetValueByCol("EndMonth"), out this.EndMonth);
        Int16.TryParse(resource_reader.GetValueByCol("EndDay"), out this.EndDay);
        Int16.TryParse(resource_reader.GetValueByCol("EndHour"), out this.EndHour);
        Int16.TryParse(resource_reader.GetValueByCol("EndMinute"), out this.EndMinute);
        this.TimeString = resource_reader.GetValueByCol("TimeString");
        this.Award = resource_reader.GetValueByCol("Award");
        this.Icon = resource_reader.GetValueByCol("Icon");
        this.PushIcon = resource_reader.GetValueByCol("PushIcon");
    }
}
