/*
 * Defines one map object row that is loaded from a resource table. LoadReference reads each column
 * by name, parses numeric columns with TryParse and decodes the Data column from XML into a
 * DropTableConfig array. WillFallItem then combines that decoded array with the EF1 effect code to
 * report whether the object drops items.
 */
using System;

public class MapObjectReference : PropDefine
{
    public MapObjectReference() { }

    [Editor("ID,40")]
    public short ID;

    [Editor("名字,160")]
    public string Name;

    [Editor("版本,40")]
    public short Version;

    [Editor("版本类型,60", "EditionType")]
    public short EditionType;

    [Editor("外观ID,60")]
    public int Apprid;

    [Editor("刷新时间(秒),60")]
    public short RefreshSec;

    [Editor("触发条件,80", "TriggeType")]
    public short Trigge;

    [Editor("打开时间(毫秒),60")]
    public int OpenTime;

    [Editor("打开次数(0为无限),60")]
    public short CollectCount;

    [Editor("打开条件|所需物品,90", "Item")]
    public short NeedItemRef;

    [Editor("打开条件|所需物品是否删除,90")]
    public bool NeedItemRemove;
    
    [Editor("打开条件|角色等级,60")]
    public short RoleLevel;

    [Editor("打开条件|灰色等级,100")]
    public short GrayLevel;

    [Editor("打开条件|绿色等级,100")]
    public short GreenLevel;

    [Editor("打开条件|黄色等级,100")]
    public short YellowLevel;

    [Editor("效果|效果,80", "MapObjectEffectType")]
    public short EF1;

    [Editor("效果|扩展掉落,60")]
    public DropTableConfig[] Data;

    [Editor("半径,40")]
    public Int32 radius;

    [Editor("P1,40")]
    public Int32 P1;

    [Editor("P2,40")]
    public Int32 P2;

    [Editor("P3,40")]
    public Int32 P3;

    [Editor("P4,40")]
    public Int32 P4;

    [Editor("P5,40")]
    public Int32 P5;

    [Editor("注释,130")]
    public string Comment;

    /// <summary>
    /// The Data null check matters because Data comes from XML decoding and can be absent.
    /// </summary>
    public bool WillFallItem 
    { 
        // This is true only when both conditions hold. For example, EF1 = 3 with Data set gives
        // true, EF1 = 2 with Data set gives false, and EF1 = 1 with Data null gives false.
        get { return Data != null && (EF1 == 1 || EF1 == 3); }
    }

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        // A failed TryParse sets its out field to 0, so a blank or non-numeric cell loads as 0
        // rather than throwing. ID is parsed first so it is available for the error message in the
        // Data block below.
        Int16.TryParse(resource_reader.GetValueByCol("ID"),out ID);
        Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"),out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("Apprid"),out Apprid);
        Int16.TryParse(resource_reader.GetValueByCol("RefreshSec"),out RefreshSec);
        Int16.TryParse(resource_reader.GetValueByCol("Trigge"),out Trigge);
        Int32.TryParse(resource_reader.GetValueByCol("OpenTime"),out OpenTime);
        Int16.TryParse(resource_reader.GetValueByCol("CollectCount"),out CollectCount);
        Int16.TryParse(resource_reader.GetValueByCol("NeedItemRef"), out NeedItemRef);
        // Only the exact text "1" gives true, so "true", "01" or a blank cell all load as false.
        NeedItemRemove = resource_reader.GetValueByCol("NeedItemRemove") == "1";
        Int16.TryParse(resource_reader.GetValueByCol("RoleLevel"),out RoleLevel);
        Int16.TryParse(resource_reader.GetValueByCol("GrayLevel"),out GrayLevel);
        Int16.TryParse(resource_reader.GetValueByCol("GreenLevel"),out GreenLevel);
        Int16.TryParse(resource_reader.GetValueByCol("YellowLevel"),out YellowLevel);
        Int16.TryParse(resource_reader.GetValueByCol("EF1"), out EF1);
        // Decoding failures from the type lookup, the XML conversion or the cast are all caught
        // here and reported together.
        try
        {
            Type item_config_type = StructListToXML.GetStructListType("DropTableConfig[]");
            string item_config_info = resource_reader.GetValueByCol("Data");
            Array item_config_array = StructListToXML.XMLToArray(item_config_info, item_config_type);
            // The cast throws if the returned Array is not a DropTableConfig[], and that exception
            // is caught by the block below.
            Data = (DropTableConfig[])item_config_array;
        }
        catch (Exception ex)
        {
            // This rethrows a plain Exception whose message starts with the row ID, so a bad row
            // can be found in the table. The fields after this point (radius, P1 to P5 and
            // Comment) are then left unset for that row.
            throw new Exception(string.Format("ID:{0} {1} ", ID, ex.ToString()));
        }

        // These columns are parsed as Int32, unlike most of the columns above, which are Int16.
        Int32.TryParse(resource_reader.GetValueByCol("radius"), out radius);
        Int32.TryParse(resource_reader.GetValueByCol("P1"), out P1);
        Int32.TryParse(resource_reader.GetValueByCol("P2"), out P2);
        Int32.TryParse(resource_reader.GetValueByCol("P3"), out P3);
        Int32.TryParse(resource_reader.GetValueByCol("P4"), out P4);
        Int32.TryParse(resource_reader.GetValueByCol("P5"), out P5);
        Comment = resource_reader.GetValueByCol("Comment");
    }
}
