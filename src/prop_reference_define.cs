/*
 * Turns one table row at a time into typed public fields on reference classes derived from
 * PropDefine, and defines EditorAttribute, which tags each field with a label string, an optional
 * list-type name and an export side. Most subclasses override LoadReference to fetch columns by
 * name through ResourceUtilReader.GetValueByCol. They parse numbers with TryParse, which leaves 0
 * on failure, and treat a flag as true only for the text "1". List columns become typed arrays
 * through StructListToXML, and any failure there is rethrown with the row ID.
 * ResourceUtilReader2Mem is a separate reader that loads its table in its constructor and answers
 * lookups by row id plus column name.
 */
using UnityEngine;
using System;
/// <summary>
/// AttributeUsage limits it to fields. Attributes are plain metadata, so these tags have no
/// run-time effect unless some code reflects over the fields.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class EditorAttribute : Attribute
{
    /// <summary>
    /// Holds the first constructor argument verbatim, for example "ID,40" or "Role配置|AI,80". The
    /// constructors neither split nor trim it, so "ID, 40" keeps its space.
    /// </summary>
    public string Comment;
    /// <summary>
    /// Empty unless a name such as "Map", "EditionType" or "bool" is passed. It is stored as given
    /// and is not checked against any real type.
    /// </summary>
    public string Type; // 编辑器列表类型
    /// <summary>
    /// 导出类型
    /// </summary>
    public enum ExportType
    {
        All,
        ServerOnly,
        ClientOnly,
    }
    /// <summary>
    /// Defaults to All through the shorter constructors. QuestionReference overrides it with
    /// named-argument syntax, which works because Export is a public field and is assigned after
    /// the constructor has already stored All.
    /// </summary>
    public ExportType Export;
    /// <summary>
    /// Every shorter constructor chains to the four-argument one, passing string.Empty for Type and
    /// All for Export when they are not given, so the fields are assigned in one place.
    /// </summary>
    public EditorAttribute(string comment) : this(comment, string.Empty, ExportType.All) { }
    /// <summary>
    /// This overload and the next differ only by the type of the second parameter, so a string
    /// literal binds to Type and an ExportType value binds to Export.
    /// </summary>
    public EditorAttribute(string comment, ExportType export) : this(comment, string.Empty, export) { }
    public EditorAttribute(string comment, string type) : this(comment, type, ExportType.All) { }
    public EditorAttribute(string comment, string type, ExportType exportType)
    {
        this.Comment = comment;
        this.Type = type;
        this.Export = exportType;
    }
}

/// <summary>
/// Loads one AI table row; besides the scalar columns, the ai_str column is converted into an
/// AIEventConfig array.
/// </summary>
public class AIReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public short ID;
    [EditorAttribute("AI注释,450")]
    public string Name;
    [EditorAttribute("版本,40")]
    public short Version;
    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;
    [EditorAttribute("所属地图,150", "Map")]
    public short Map;
    [EditorAttribute("情节表演,60")]
    public bool Performance;
    [EditorAttribute("AI,80")]
    public AIEventConfig[] ai_str;

    /// <summary>
    /// Each GetValueByCol key equals the field name, so renaming a field or a column alone breaks
    /// the match.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        // ID is parsed first because the catch below puts it in the error text. Text outside the
        // short range, such as "40000" (above 32767), makes TryParse store 0 and raises no error.
        Int16.TryParse(resource_reader.GetValueByCol("ID"), out ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int16.TryParse(resource_reader.GetValueByCol("Map"), out this.Map);
        // Only the exact text "1" gives true; "true", "TRUE" or " 1" all give false.
        this.Performance = resource_reader.GetValueByCol("Performance") == "1";
        try
        {
            // The element type is found by its name string, so this string, the target field and
            // the cast below must all change together.
            System.Type stype = StructListToXML.GetStructListType("AIEventConfig[]");
            string str = resource_reader.GetValueByCol("ai_str");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ai_str = (AIEventConfig[])arry;
        }
        catch (Exception e)
        {
            // A failure in the type lookup, the conversion or the cast is rethrown as a plain
            // Exception whose message starts with the row ID, e.g. "ID:7
            // System.InvalidCastException: ...". The original exception survives only as text from
            // ToString, not as InnerException.
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
    }
}

#region 地图配置信息
/// <summary>
/// 地图对象配置
/// </summary>
public class MapObjectConfigReference : PropDefine
{
    /// <summary>
    /// ID is an int here, while AIReference uses a short, so this table accepts IDs above 32767.
    /// </summary>
    [EditorAttribute("ID,40")]
    public int ID;
    [EditorAttribute("名称,40")]
    public string Name;
    [EditorAttribute("版本,40")]
    public short Version;
    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;
    [EditorAttribute("地图,100", "Map")]
    public short map;
    [EditorAttribute("是否是ROLE,40")]
    public bool isRole;
    [EditorAttribute("SN,40")]
    public int sn;
    [EditorAttribute("REFID,40")]
    public short refid;
    [EditorAttribute("是否可见,60")]
    public bool available;
    [EditorAttribute("位置,80")]
    public string position;
    [EditorAttribute("朝向,80")]
    public string direction;
    [EditorAttribute("显示顺序,80")]
    public int index;
    [EditorAttribute("Role配置|AI,80", "AI")]
    public short aiRefid;
    [EditorAttribute("Role配置|阵营,80")]
    public int camp;
    [EditorAttribute("Role配置|巡逻类型,80")]
    public string patrolType;
    [EditorAttribute("Role配置|路径,40")]
    public string route;
    [EditorAttribute("Role配置|队伍ID,50")]
    public int teamID;
    
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        // Keys in this class are lower case like its fields ("map", "sn", "refid"), unlike the
        // capitalized "Map" key read by AIReference.
        Int16.TryParse(resource_reader.GetValueByCol("map"), out this.map);
        // isRole and available use the same exact-"1" test as AIReference.Performance.
        this.isRole = resource_reader.GetValueByCol("isRole") == "1";
        Int32.TryParse(resource_reader.GetValueByCol("sn"), out this.sn);
        Int16.TryParse(resource_reader.GetValueByCol("refid"), out this.refid);
        this.available = resource_reader.GetValueByCol("available") == "1";
        // position and direction are kept as raw strings; nothing here splits them into numbers.
        this.position = resource_reader.GetValueByCol("position");
        this.direction = resource_reader.GetValueByCol("direction");
        Int32.TryParse(resource_reader.GetValueByCol("index"), out this.index);
        // Parsed as Int16, so text outside -32768..32767 leaves aiRefid at 0.
        Int16.TryParse(resource_reader.GetValueByCol("aiRefid"), out this.aiRefid);
        Int32.TryParse(resource_reader.GetValueByCol("camp"), out this.camp);
        this.patrolType = resource_reader.GetValueByCol("patrolType");
        this.route = resource_reader.GetValueByCol("route");
        Int32.TryParse(resource_reader.GetValueByCol("teamID"), out this.teamID);
    }
}
#endregion

/// <summary>
/// 问题，答案，难度
/// </summary>
public class QuestionReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,50")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;
    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    /// <summary>
    /// The ExportType tags split the row: Topic and the four options are ClientOnly, and Answer and
    /// Difficulty are ServerOnly. LoadReference below still reads every one of them whatever its
    /// tag.
    /// </summary>
    [EditorAttribute("题目,200", Export = EditorAttribute.ExportType.ClientOnly)]
    public string Topic;             // 题目

    [EditorAttribute("选项A,60", Export = EditorAttribute.ExportType.ClientOnly)]
    public string OptionA;               // 选项A

    [EditorAttribute("选项B,60", Export = EditorAttribute.ExportType.ClientOnly)]
    public string OptionB;               // 选项B

    [EditorAttribute("选项C,60", Export = EditorAttribute.ExportType.ClientOnly)]
    public string OptionC;               // 选项C

    [EditorAttribute("选项D,60", Export = EditorAttribute.ExportType.ClientOnly)]
    public string OptionD;               // 选项D

    [EditorAttribute("正确项,70", Export = EditorAttribute.ExportType.ServerOnly)]
    public int Answer;

    [EditorAttribute("难度,60", Export = EditorAttribute.ExportType.ServerOnly)]
    public int Difficulty;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        this.Topic = resource_reader.GetValueByCol("Topic");
        this.OptionA = resource_reader.GetValueByCol("OptionA");
        this.OptionB = resource_reader.GetValueByCol("OptionB");
        this.OptionC = resource_reader.GetValueByCol("OptionC");
        this.OptionD = resource_reader.GetValueByCol("OptionD");
        // Answer is taken as a plain int. Nothing here checks it against the four options, and
        // unparsable text leaves 0.
        Int32.TryParse(resource_reader.GetValueByCol("Answer"), out this.Answer);
        Int32.TryParse(resource_reader.GetValueByCol("Difficulty"), out this.Difficulty);
    }
}

/// <summary>
/// 系统通用的【通过脚本可以动态转换的】脚本
/// </summary>
public class GenericScriptReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,80")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    [EditorAttribute("脚本,180")]
    public string GenericScript;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        // The script text is stored as read; this class neither parses nor runs it.
        this.GenericScript = resource_reader.GetValueByCol("GenericScript");
    }
}
#region 求神问星
public class StarReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,40")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    [EditorAttribute("等级限制,40")]
    public short LevelLimit;

    [EditorAttribute("星魂,200")]
    public StarSoulConfig[] StarSoul;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        // The scalar fields are set before the StarSoul block. If that block throws, they are
        // already filled and StarSoul stays unset.
        Int16.TryParse(resource_reader.GetValueByCol("LevelLimit"), out this.LevelLimit);

        try
        {
            System.Type stype = StructListToXML.GetStructListType("StarSoulConfig[]");
            string str = resource_reader.GetValueByCol("StarSoul");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.StarSoul = (StarSoulConfig[])arry;
        }
        catch (Exception e)
        {
            // Uses the same ID-prefixed wrapping as AIReference, so a bad StarSoul cell reports
            // which row failed.
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
    }
}
#endregion

#region 套装
public class SuitReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,40")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    [EditorAttribute("套装效果,40")]
    public SuitHoldEffectConfig[] SuitEffect;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);

        try
        {
            System.Type stype = StructListToXML.GetStructListType("SuitHoldEffectConfig[]");
            string str = resource_reader.GetValueByCol("SuitEffect");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            // An array built with another element type fails this cast with InvalidCastException,
            // which the catch then wraps with the ID.
            this.SuitEffect = (SuitHoldEffectConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
    }
}
#endregion

#region 装备制造

public class ProductReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名字,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    /// <summary>
    /// ProductTime is a short, so its cell must be at most 32767, about 32.8 s if read as
    /// milliseconds as the label says. A cell such as "45000" fails Int16.TryParse and loads as 0.
    /// </summary>
    [EditorAttribute("制造时间(毫秒),60")]
    public short ProductTime;

    [EditorAttribute("角色等级,60")]
    public short RoleLevel;

    [EditorAttribute("物品ID, 130", "Item")]
    public int itemID;

    /// <summary>
    /// Although Type is "bool", loading uses the same exact-"1" test as the other flags.
    /// </summary>
    [EditorAttribute("生产方式|道具合成, 60", "bool")]
    public bool IsCompound;

    [EditorAttribute("生产方式|兑换道具, 60", "bool")]
    public bool IsConversion;

    [EditorAttribute("材料消耗列表,300")]
    public MaterialListConfig[] MaterialList;

    [EditorAttribute("固定产出,130")]
    public MaterialListConfig[] ProductItemRef;

    [EditorAttribute("分解产出,130")]
    public MaterialListConfig[] DecompoundRef;

    [EditorAttribute("随机产出,100")]
    public ProductConfig[] ProductRateItemRef;

    [EditorAttribute("合成机率,60")]
    public int CompoundRate;

    [EditorAttribute("图标路径,70")]
    public string AvatarIconPath;

    [EditorAttribute("图标,70")]
    public string AvatarIcon;

    [EditorAttribute("注释,130")]
    public string Comment;


    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int16.TryParse(resource_reader.GetValueByCol("ProductTime"), out this.ProductTime);
        Int16.TryParse(resource_reader.GetValueByCol("RoleLevel"), out this.RoleLevel);
        Int32.TryParse(resource_reader.GetValueByCol("itemID"), out this.itemID);
        this.IsCompound = resource_reader.GetValueByCol("IsCompound") == "1";
        this.IsConversion = resource_reader.GetValueByCol("IsConversion") == "1";
        // The four list columns are parsed in separate try blocks in field order. The first one
        // that throws ends the method, so every later array and CompoundRate, AvatarIconPath,
        // AvatarIcon and Comment stay unset.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("MaterialListConfig[]");
            string str = resource_reader.GetValueByCol("MaterialList");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.MaterialList = (MaterialListConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            // This block uses the same type name as MaterialList; each block looks the type up
            // again instead of sharing one variable.
            System.Type stype = StructListToXML.GetStructListType("MaterialListConfig[]");
            string str = resource_reader.GetValueByCol("ProductItemRef");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ProductItemRef = (MaterialListConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("MaterialListConfig[]");
            string str = resource_reader.GetValueByCol("DecompoundRef");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.DecompoundRef = (MaterialListConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            // The random-output column uses ProductConfig instead, so its type-name string and its
            // cast must change together.
            System.Type stype = StructListToXML.GetStructListType("ProductConfig[]");
            string str = resource_reader.GetValueByCol("ProductRateItemRef");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ProductRateItemRef = (ProductConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        // Read only after all four array blocks succeed.
        Int32.TryParse(resource_reader.GetValueByCol("CompoundRate"), out this.CompoundRate);
        this.AvatarIconPath = resource_reader.GetValueByCol("AvatarIconPath");
        this.AvatarIcon = resource_reader.GetValueByCol("AvatarIcon");
        this.Comment = resource_reader.GetValueByCol("Comment");
    }
}

#endregion

/// <summary>
/// 灵阵属性
/// </summary>
public class SoulDeployReference : PropDefine
{
    /// <summary>
    /// ID is a short here, so IDs above 32767 load as 0.
    /// </summary>
    [EditorAttribute("ID,40")]
    public short ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;
    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    [EditorAttribute("阵法类型,80", "SoulDeployPos")]
    public int DeployPos;

    [EditorAttribute("等级,80")]
    public short Level;

    [EditorAttribute("下一级灵力,80")]
    public int NextLevelSpirit;

    [EditorAttribute("属性加成(百分比),100")]
    public int PropAddRate;

    [EditorAttribute("开放等级,80")]
    public short OpenLevel;

    [EditorAttribute("炼阵|增加灵力,100")]
    public int AddSpirit;

    [EditorAttribute("炼阵|花费铜钱,100")]
    public int CostMoney;

    /// <summary>
    /// The raw integer from the cell is stored; no scaling is applied here.
    /// </summary>
    [EditorAttribute("炼阵|双倍几率(万分比),120")]
    public int DoubleRate;

    [EditorAttribute("图标ID,100")]
    public string Icon;  

    [EditorAttribute("图标路径,100")]
    public string IconPath;

    [EditorAttribute("注释,130")]
    public string Comment;

    /// <summary>
    /// This override has no try block: bad numeric text becomes 0 instead of raising an error, and
    /// an empty cell gives the same 0.
    /// </summary>
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int16.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("DeployPos"), out this.DeployPos);
        Int16.TryParse(resource_reader.GetValueByCol("Level"), out this.Level);
        Int32.TryParse(resource_reader.GetValueByCol("NextLevelSpirit"), out this.NextLevelSpirit);
        Int32.TryParse(resource_reader.GetValueByCol("PropAddRate"), out this.PropAddRate);
        Int16.TryParse(resource_reader.GetValueByCol("OpenLevel"), out this.OpenLevel);
        Int32.TryParse(resource_reader.GetValueByCol("AddSpirit"), out this.AddSpirit);
        Int32.TryParse(resource_reader.GetValueByCol("CostMoney"), out this.CostMoney);
        Int32.TryParse(resource_reader.GetValueByCol("DoubleRate"), out this.DoubleRate);
        this.Icon = resource_reader.GetValueByCol("Icon");
        this.IconPath = resource_reader.GetValueByCol("IconPath");
        this.Comment = resource_reader.GetValueByCol("Comment");
    }
}

#region 神兵
/// <summary>
/// 神兵属性
/// </summary>
public class GodWeaponReference : PropDefine
{
    /// <summary>
    /// ID and NextID are shorts, so both are limited to -32768..32767.
    /// </summary>
    [EditorAttribute("ID,40")]
    public short ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    [EditorAttribute("显示名称,100")]
    public string ShowName;

    [EditorAttribute("职业,60", "RoleOccupation")]
    public short Occupation;

    [EditorAttribute("品阶,60")]
    public short Level;            // 品阶

    [EditorAttribute("下一ID,60")]
    public short NextID;

    /// <summary>
    /// The stat fields are all Int32; a cell beyond ±2147483647 loads as 0, not as a clamped
    /// maximum.
    /// </summary>
    [EditorAttribute("属性|生命值上限,80")]
    public int max_hp;

    [EditorAttribute("属性|普通攻击,80")]
    public int normal_atk;

    [EditorAttribute("属性|普通防御,80")]
    public int normal_def;

    [EditorAttribute("属性|命中值,80")]
    public int hit_value;                  // 命中值

    [EditorAttribute("属性|闪避值,80")]
    public int dodge_value;                // 闪避值

    [EditorAttribute("属性|暴击值,80")]
    public int crit_value;                 // 暴击值

    [EditorAttribute("属性|免爆值,80")]
    public int critavoid_value;            // 免暴值

    [EditorAttribute("属性|全属性攻击,80")]
    public int all_attr_atk;               // 全属性攻击

    [EditorAttribute("属性|全属性防御,80")]
    public int all_attr_def;               // 全属性防御

    [EditorAttribute("重铸消耗材料,80")]
    public GodWeaponRecastConfig[] RecastCost;   // 重铸消耗材料

    [EditorAttribute("图标|图标ID,100")]
    public string Icon;

    [EditorAttribute("图标|图标路径,100")]
    public string IconFile;

    [EditorAttribute("资源路径,150")]
    public string Resource;

    [EditorAttribute("说明,300")]
    public string Comment;
    
    [EditorAttribute("注释,300")]
    public string Note;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int16.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        this.ShowName = resource_reader.GetValueByCol("ShowName");
        Int16.TryParse(resource_reader.GetValueByCol("Occupation"), out this.Occupation);
        Int16.TryParse(resource_reader.GetValueByCol("Level"), out this.Level);
        Int16.TryParse(resource_reader.GetValueByCol("NextID"), out this.NextID);
        Int32.TryParse(resource_reader.GetValueByCol("max_hp"), out this.max_hp);
        Int32.TryParse(resource_reader.GetValueByCol("normal_atk"), out this.normal_atk);
        Int32.TryParse(resource_reader.GetValueByCol("normal_def"), out this.normal_def);
        Int32.TryParse(resource_reader.GetValueByCol("hit_value"), out this.hit_value);
        Int32.TryParse(resource_reader.GetValueByCol("dodge_value"), out this.dodge_value);
        Int32.TryParse(resource_reader.GetValueByCol("crit_value"), out this.crit_value);
        Int32.TryParse(resource_reader.GetValueByCol("critavoid_value"), out this.critavoid_value);
        Int32.TryParse(resource_reader.GetValueByCol("all_attr_atk"), out this.all_attr_atk);
        Int32.TryParse(resource_reader.GetValueByCol("all_attr_def"), out this.all_attr_def);

        // The RecastCost block sits between the stats and the strings. If it throws, Icon,
        // IconFile, Resource, Comment and Note are never read, while the stats above are already
        // set.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("GodWeaponRecastConfig[]");
            string str = resource_reader.GetValueByCol("RecastCost");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.RecastCost = (GodWeaponRecastConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }

        this.Icon = resource_reader.GetValueByCol("Icon");
        this.IconFile = resource_reader.GetValueByCol("IconFile");
        this.Resource = resource_reader.GetValueByCol("Resource");
        this.Comment = resource_reader.GetValueByCol("Comment");
        this.Note = resource_reader.GetValueByCol("Note");
    }
}
#endregion

/// <summary>
/// Base of every reference class here. LoadReference is a no-op, so a subclass that does not
/// override it keeps every field at its type default after loading.
/// </summary>
public class PropDefine
{
    public virtual void LoadReference(ResourceUtilReader resource_reader)
    {
    }

    /// <summary>
    /// LoadConfig takes no reader and always returns true; no class in this file overrides it.
    /// </summary>
    public virtual bool LoadConfig()
    {
        return true;
    }
}

/// <summary>
/// Unlike ResourceUtilReader.GetValueByCol, which takes only a column name, each lookup here also
/// names the row by an int id.
/// </summary>
public class ResourceUtilReader2Mem : ResourceUtil
{
    public ResourceUtilReader2Mem(string path, string table_name)
        : base(path, table_name, false)
    {
        // ReaderAll runs inside the constructor, after the base constructor has received the path
        // and table name, so the object is ready for lookups as soon as it is built.
        this.ReaderAll();
    }

    public string GetValueByCol(int id, string col_name)
    {
        // A missing id returns string.Empty instead of throwing, so callers cannot tell an absent
        // row from an empty cell.
        if (!this.objs_.ContainsKey(id))
            return string.Empty;
        // The column lookup itself is left to GetPropertyValue on the stored row object.
        return this.objs_[id].GetPropertyValue(col_name);
    }

    /// <summary>
    /// Builds on GetValueByCol, so a missing row, an empty cell, non-numeric text and overflow all
    /// give 0: "12" gives 12, while "" and "3000000000" both give 0.
    /// </summary>
    public int GetIntValueByCol(int id, string col_name)
    {
        string value = this.GetValueByCol(id, col_name);
        int ret = 0;
        // ret starts at 0, but TryParse overwrites it with 0 on failure anyway, so the result is
        // the same either way.
        int.TryParse(value, out ret);
        return ret;
    }
}

public class PassiveSkillReference : PropDefine
{
    /// <summary>
    /// The label is stored with its space as "ID, 40", just as "物品ID, 130" and "备注, 200" are.
    /// </summary>
    [EditorAttribute("ID, 40")]
    public short ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60", "EditionType")]
    public short EditionType;

    /// <summary>
    /// Conf is declared with the same label-and-width form as the array fields of the other
    /// classes.
    /// </summary>
    [EditorAttribute("配置信息,300")]
    public PassiveSkilllConfig[] Conf;

    [EditorAttribute("图标|图标ID,100")]
    public string Icon;

    [EditorAttribute("图标|图标路径,100")]
    public string IconPath;

    [EditorAttribute("心法描述,300")]
    public string Descriptions;

    [EditorAttribute("备注, 200")]
    public string Remark;
    
}
