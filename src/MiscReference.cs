/*
 * Loads miscellaneous configuration rows and publishes their data into the shared Global.config
 * object. LoadReference fills the fields from one resource row, including misc_conf, which is
 * decoded from XML. LoadConfig must run after LoadReference: when a row has no misc_conf, it
 * treats Name as the name of a GameConfig property and object_json as that property's JSON value.
 * SetGameConfig then deserializes the JSON with LitJson, writes the result onto Global.config
 * through reflection and passes it to MiscHelper.Init. The static getters later read cost tables
 * from that same Global.config by slot and index.
 */
using System;
using System.Reflection;
using LitJson;

public class MiscReference : PropDefine
{
    public MiscReference() { }

    [Editor("ID,80")]
    public short ID;

    [Editor("名称,100")]
    public string Name;

    [Editor("版本,40")]
    public short Version;

    [Editor("版本类型,60", "EditionType")]
    public short EditionType;

    [Editor("注释,100")]
    public string Comment;

    [Editor("采用服务器配置,150")]
    public bool UseServer;

    [Editor("类型,160", "MiscConfType")]
    public short Type;

    [Editor("对象数据,200")]
    public string object_json;

    [Editor("配置信息,800")]
    public MiscConfig[] misc_conf;



    /// <summary>
    /// This always returns true, because both SetGameConfig paths return true, so failures surface
    /// only through logs and message boxes.
    /// </summary>
    public override bool LoadConfig()
    {
        if (misc_conf == null)
        {
            // Only rows with a non-empty Name and non-empty object_json are applied. Rows that do
            // have misc_conf never reach this point.
            if (Name != string.Empty && object_json != string.Empty)
            {
                return SetGameConfig(Name, object_json);
            }

            return true;
        }
        return true;
    }

    /// <summary>
    /// GameConfig is resolved by its type name, and its public properties are scanned for a
    /// case-sensitive match with property_name. The first match supplies both the PropertyInfo and
    /// the target type for deserialization.
    /// </summary>
    static private bool SetGameConfig(string property_name, string json)
    {
        System.Type structType = System.Type.GetType("GameConfig");
        System.Type keyType = null;
        PropertyInfo proInfo = null;
        foreach (PropertyInfo info in structType.GetProperties())
        {
            if (info.Name == property_name)
            {
                proInfo = info;
                keyType = info.PropertyType;
                break;
            }
        }

        // An unknown property name is only logged, and loading carries on.
        if (proInfo == null)
        {
            LOG.Debug("SetGameConfig Error, field name {0} is invalid, while setting Global.GameConfig", property_name);
            return true;
        }
        try
        {
            object structValue = null;
            // PayConfig properties go through ToObjectIgnoreProperty, while every other property
            // type uses the ordinary ToObject call.
            if (keyType == typeof(PayConfig))
            {
                structValue = JsonMapper.ToObjectIgnoreProperty(keyType, json);
            }
            else
            {
                structValue = JsonMapper.ToObject(keyType, json);
            }
            // A null result is logged but still assigned below, so the property becomes null and
            // MiscHelper.Init receives null.
            if (structValue == null)
            {
                LOG.Debug("SetGameConfig Error, cant get {0}", property_name);
            }
            // The null index argument is needed because the target is a non-indexed property on
            // the Global.config instance.
            proInfo.SetValue(Global.config, structValue, null);
            MiscHelper.Init(structValue);
        }
        catch (Exception ex)
        {
            // Deserialization or assignment errors are logged and shown in a centred message box
            // rather than rethrown.
            LOG.Debug("SetGameConfig Exception: {0}", ex.ToString());
            CommonMsgBoxUI.CreateCommonMsgBox(null, "Error", ex.ToString(), null, null, 0, UIWidget.Pivot.Center);
        }

        return true;
    }

    /// <summary>
    /// This maps equipType to one slot array of Global.config.equip_quality and uses quality as a
    /// zero-based index into it. An unlisted equipType, or an index out of range, gives null. For
    /// example, quality 3 against a three-entry array returns null.
    /// </summary>
    public static EquipQualityLevelUpCost GetMiscReferenceForQualityLeveUpCost(int equipType, short quality)
    {
        EquipQualityLevelUpCost confCost = null;

        EquipQualityLevelUpCost[] array = null;
        EquipQualityLevelUpCostConfig config = Global.config.equip_quality;
        // The mapping is: 0 Head, 1 Neck, 2 Shoulder, 3 Body, 4 Belt, 5 Forearm, 6 Ring, 7 Crus, 8
        // Decor, 9 Weapon. The order of the case labels has no effect.
        switch (equipType)
        {
            case 0:
                {
                    array = config.Head;
                }
                break;

            case 1:
                {
                    array = config.Neck;
                }
                break;

            case 2:
                {
                    array = config.Shoulder;
                }
                break;

            case 6:
                {
                    array = config.Ring;
                }
                break;
            case 8:
                {
                    array = config.Decor;
                }
                break;
            case 4:
                {
                    array = config.Belt;
                }
                break;

            case 5:
                {
                    array = config.Forearm;
                }
                break;

            case 3:
                {
                    array = config.Body;
                }
                break;

            case 7:
                {
                    array = config.Crus;
                }
                break;

            case 9:
                {
                    array = config.Weapon;
                }
                break;
        }

        if (array != null && quality < array.Length && quality >= 0)
        {
            confCost = array[quality];
        }

        return confCost;
    }

    /// <summary>
    /// This returns null when star_soul_cost is missing, when starPos is outside 1 to 5, or when
    /// the chosen array is null.
    /// </summary>
    public static StarSoulCost GetStarSoulCost(int starPos, int level)
    {
        if (Global.config.star_soul_cost == null)
        {
            return null;
        }

        StarSoulCost confCost = null;

        StarSoulCost[] array = null;
        
        switch (starPos)
        {
            case 1:
                array = Global.config.star_soul_cost.tanlang;
                break;
            case 2:
                array = Global.config.star_soul_cost.pojun;
                break;
            case 3:
                array = Global.config.star_soul_cost.jidu;
                break;
            case 4:
                array = Global.config.star_soul_cost.qisha;
                break;
            case 5:
                array = Global.config.star_soul_cost.luohou;
                break;
        }

        if (array == null)
        {
            return null;
        }

        // The level is a zero-based index, so with a five-entry array, level 5 returns null.
        if (level < array.Length && level >= 0)
        {
            confCost = array[level];
        }

        return confCost;
    }

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int16.TryParse(resource_reader.GetValueByCol("ID"),out ID);
        Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"),out this.EditionType);
        Comment = resource_reader.GetValueByCol("Comment");
        // Only the exact text "1" gives true.
        UseServer = resource_reader.GetValueByCol("UseServer") == "1";
        Int16.TryParse(resource_reader.GetValueByCol("Type"),out Type);
        object_json = resource_reader.GetValueByCol("object_json");
        try
        {
            System.Type MiscConf_type = StructListToXML.GetStructListType("MiscConfig[]");
            string MiscConf_info = resource_reader.GetValueByCol("misc_conf");
            Array MiscConf_array = StructListToXML.XMLToArray(MiscConf_info, MiscConf_type);
            // When this decodes to a non-null array, LoadConfig skips SetGameConfig for this row.
            misc_conf = (MiscConfig[])MiscConf_array;
        }
        catch (Exception ex)
        {
            // The message is prefixed with the row ID, as in the other reference loaders, so the
            // failing row can be located.
            throw new Exception(string.Format("ID:{0} {1} ", ID, ex.ToString()));
        }
    }
}
