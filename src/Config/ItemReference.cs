/*
 * Holds the fields of one item-table row together with the item helpers: quality colours and
 * names, the list of composable items, soul stone upgrade costs and refunds, recast returns and
 * per-item checks. LoadReference fills every field from a ResourceUtilReader by column name. It
 * parses plain columns with TryParse, so a bad or empty cell gives 0. It reads struct-list columns
 * through StructListToXML and rethrows any failure tagged with the row's ID. The static helpers
 * read shared state through Global.item_mgr, Global.misc_mgr and Global.config, so they give real
 * results only after those tables and the config are loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the item table.
/// </summary>
public class ItemReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("名称,100")]
    public string Name;

    [EditorAttribute("版本,40")]
    public short Version;

    [EditorAttribute("版本类型,60")]
    public short EditionType;

    [EditorAttribute("大类,60")]
    public int IK1;

    [EditorAttribute("中类,60")]
    public int IK2;

    [EditorAttribute("小类,60")]
    public short IK3;

    [EditorAttribute("品质,60")]
    public int Quality;

    [EditorAttribute("等级,40")]
    public int level;

    [EditorAttribute("物品等级,60")]
    public int ItemLevel;

    [EditorAttribute("最高使用等级,60")]
    public int MaxUselevel;

    [EditorAttribute("职业,60")]
    public int occupation;

    [EditorAttribute("叠加数量,60")]
    public int Count;

    [EditorAttribute("卖出价格,60")]
    public int SellPrice;

    [EditorAttribute("快速购买价格,60")]
    public int QuickBuyPrice;

    /// <summary>
    /// A bit set; test it with HasFlag and the Flag values.
    /// </summary>
    [EditorAttribute("标志,80")]
    public uint Flags;

    [EditorAttribute("可使用,40")]
    public bool CanUse;

    [EditorAttribute("战斗中不可用,60")]
    public bool CanNotUseInFight;

    [EditorAttribute("有效时间,60")]
    public int EndTime;

    [EditorAttribute("最大星级,60")]
    public int MaxStar;

    [EditorAttribute("套装,60")]
    public short SuitID;

    [EditorAttribute("转换装备,60")]
    public int ConvertEquipId;

    [EditorAttribute("转换比例,60")]
    public int EquipConvertPer;

    [EditorAttribute("转换铜钱,60")]
    public int EquipConvertMoneyCost;

    [EditorAttribute("转换消耗,100")]
    public EquipConvertCostConf[] EquipConvertCost;

    [EditorAttribute("合成装备,60")]
    public int ComposeEquipId;

    [EditorAttribute("合成消耗,100")]
    public EquipConvertCostConf[] ComposeEquipCost;

    [EditorAttribute("一直作用效果,100")]
    public EquipHoldEffectConfig[] HoldEffect;

    [EditorAttribute("品质效果,100")]
    public EquipHoldEffectConfig[] QualityEffect;

    [EditorAttribute("道具功能,100")]
    public FunItemConf[] ItemFunParam;

    [EditorAttribute("随机道具功能,100")]
    public FunItemConf[] ItemFunParamRandom;

    [EditorAttribute("使用条件,100")]
    public ItemUseConditionConfig[] UseCondition;

    [EditorAttribute("使用条件(或),100")]
    public ItemUseConditionConfig[] UseConditionOr;

    [EditorAttribute("图标,100")]
    public string IconFile;

    [EditorAttribute("资源路径,150")]
    public string Resource;

    [EditorAttribute("说明,300")]
    public string Comment;

    /// <summary>
    /// Alias of ItemQuality.PURPLE so callers can name it through ItemReference.
    /// </summary>
    public const int Quality_Purple = ItemQuality.PURPLE;

    /// <summary>
    /// IK1 of the formation (阵法) items.
    /// </summary>
    public const int EQUIP_FORMATION = 9;

    /// <summary>
    /// Bits of Flags.
    /// </summary>
    public enum Flag : uint
    {
        /// <summary>
        /// HasFlag takes a uint, so callers pass for example (uint)Flag.Bind.
        /// </summary>
        Bind = 0x00000001,
        CannotP2ETrade = ItemFlagType.ITEM_FLAG_CANNOT_P2ETRADE,
        CannotP2PTrade = ItemFlagType.ITEM_FLAG_CANNOT_P2PTRADE,
        CannotStore = ItemFlagType.ITEM_FLAG_CANNOT_STORE,
    }

    /// <summary>
    /// Quality colours: white, green, blue, purple, orange, gold.
    /// </summary>
    private static readonly string[] quality_colors_ = { "ffffff", "00ff00", "0070dd", "a335ee", "ff8000", "ffd700" };

    /// <summary>
    /// Keeps indexes inside quality_colors_: -1 becomes 0 and 9 becomes 5, so an out-of-range
    /// quality shows as white or gold instead of throwing.
    /// </summary>
    private static int ClampQuality(int quality)
    {
        if (quality < 0) return 0;
        if (quality >= quality_colors_.Length) return quality_colors_.Length - 1;
        return quality;
    }

    /// <summary>
    /// Turns each hex pair into a 0–1 channel with alpha 1. For "00ff00", red is 0, green is
    /// 255/255 = 1 and blue is 0.
    /// </summary>
    public static Color GetColorByQuality(int quality)
    {
        string hex = quality_colors_[ClampQuality(quality)];
        return new Color(Convert.ToInt32(hex.Substring(0, 2), 16) / 255f, Convert.ToInt32(hex.Substring(2, 2), 16) / 255f, Convert.ToInt32(hex.Substring(4, 2), 16) / 255f, 1f);
    }

    /// <summary>
    /// The NGUI colour code of a quality, e.g. "[a335ee]" for purple.
    /// </summary>
    public static string GetColorStrByQulity(int quality)
    {
        return "[" + quality_colors_[ClampQuality(quality)] + "]";
    }

    /// <summary>
    /// The text coloured by quality, closed with "[-]".
    /// </summary>
    public static string GetColorByQulity(int quality, string text)
    {
        return GetColorStrByQulity(quality) + text + "[-]";
    }

    /// <summary>
    /// As GetColorByQulity, for chat and notice texts.
    /// </summary>
    public static string GetColorByQulityEn(int quality, string text)
    {
        // Gives exactly the output of GetColorByQulity, so a change there changes both.
        return GetColorByQulity(quality, text);
    }

    /// <summary>
    /// The quality's name (白色, 绿色, ...).
    /// </summary>
    public static string GetColorDisplayByQuality(int quality)
    {
        // The quality is clamped first, so GetName always gets an index from 0 to 5.
        return EditorEnumDescribe<ItemQuality>.GetName(ClampQuality(quality));
    }

    /// <summary>
    /// Every loaded item that composes into another equipment.
    /// </summary>
    public static ItemReference[] GetEquipCanComposeList()
    {
        // Walks every loaded row through Global.item_mgr.ForEach; the order follows that walk, and
        // an empty array comes back when no item composes.
        List<ItemReference> list = new List<ItemReference>();
        Global.item_mgr.ForEach(delegate (ItemReference r)
        {
            if (r.ComposeEquipId != 0)
                list.Add(r);
        });
        return list.ToArray();
    }

    /// <summary>
    /// The row of the misc table's SOULSTONE_UPGRADE_COST entry for a soul stone level (p1).
    /// </summary>
    static bool GetSoulStoneCostRow(int level, out MiscConfig row)
    {
        // Set on every path, so the out parameter has a value even when the method returns false.
        row = default(MiscConfig);
        MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.SOULSTONE_UPGRADE_COST);
        // A missing entry or a null list means no level has a cost.
        if (mr == null || mr.misc_conf == null)
            return false;
        foreach (MiscConfig c in mr.misc_conf)
        {
            // The first row whose p1 equals the level wins; later rows with the same p1 are
            // ignored.
            if (c.p1 == level)
            {
                row = c;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The item (p4) and count (p5) that raise a soul stone from its level (stars); false when
    /// the level has no cost row.
    /// </summary>
    public static bool GetMiscReferenceForSoulLeveUpCost(ClientItem item, out int type_id, out int count)
    {
        // Zeroed first, so callers get 0 and 0 on every false return.
        type_id = 0;
        count = 0;
        MiscConfig row;
        // A row whose p4 is 0 counts as having no upgrade item, the same as a missing row.
        if (item == null || !GetSoulStoneCostRow(item.stars, out row) || row.p4 == 0)
            return false;
        type_id = row.p4;
        count = row.p5;
        return true;
    }

    /// <summary>
    /// What replacing a soul stone gives back, from the cost row of its level: money (p6), gold
    /// (p7) and the items p8/p9, p10/p11, p12/p13, as "，返还：名称x数量..."; empty when nothing.
    /// </summary>
    public static string GetMiscReferenceForSoulInsert(ClientItem item)
    {
        MiscConfig row;
        if (item == null || !GetSoulStoneCostRow(item.stars, out row))
            return string.Empty;
        List<string> parts = new List<string>();
        // Money and gold are listed only when positive, and always before any items.
        if (row.p6 > 0)
            parts.Add("铜钱x" + row.p6);
        if (row.p7 > 0)
            parts.Add("元宝x" + row.p7);
        AddReturnItem(parts, row.p8, row.p9);
        AddReturnItem(parts, row.p10, row.p11);
        // p12 and p13 are text, unlike p8–p11, so they are parsed. Unparsable text gives 0, which
        // AddReturnItem then skips.
        int id12, count13;
        Int32.TryParse(row.p12, out id12);
        Int32.TryParse(row.p13, out count13);
        AddReturnItem(parts, id12, count13);
        if (parts.Count == 0)
            return string.Empty;
        // With p6 = 100 and p8/p9 naming item N with count 2, the result is "，返还：铜钱x100，Nx2",
        // joined with full-width commas.
        return "，返还：" + string.Join("，", parts.ToArray());
    }

    static void AddReturnItem(List<string> parts, int item_id, int count)
    {
        // An item ID of 0 or a count of 0 or less adds nothing.
        if (item_id == 0 || count <= 0)
            return;
        ItemReference r = Global.item_mgr.GetReference(item_id);
        // An ID with no loaded row is shown as the number itself, so the text still lists it.
        parts.Add((r == null ? item_id.ToString() : r.Name) + "x" + count);
    }

    /// <summary>
    /// What recasting an equipment (clearing its stars) gives back: of each item spent on its
    /// enhancement levels below its stars (rows of the misc table's EQUIP_ENCHANCE_COST entry: p1
    /// level, p4 item, p5 count), the share equip_recast_get.ReturnRate (1/10000), in table order.
    /// </summary>
    public static List<ItemCheck> GetRecastEquipReward(ClientItem item)
    {
        List<ItemCheck> ret = new List<ItemCheck>();
        MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.EQUIP_ENCHANCE_COST);
        // Any missing source gives an empty list rather than null.
        if (item == null || mr == null || mr.misc_conf == null || Global.config.equip_recast_get == null)
            return ret;
        int rate = Global.config.equip_recast_get.ReturnRate;
        // Maps each item ID to its slot in ret, so every item appears once, in the order it is
        // first met in the table.
        Dictionary<int, int> index_by_item = new Dictionary<int, int>();
        foreach (MiscConfig c in mr.misc_conf)
        {
            // Only levels below the current stars count: with stars 3, rows with p1 of 0, 1 and 2
            // are summed. Rows with no item or no count are skipped.
            if (c.p1 >= item.stars || c.p4 == 0 || c.p5 <= 0)
                continue;
            int index;
            if (!index_by_item.TryGetValue(c.p4, out index))
            {
                ItemCheck added = new ItemCheck();
                added.itemRef = c.p4;
                index = ret.Count;
                index_by_item.Add(c.p4, index);
                ret.Add(added);
            }
            // ItemCheck is a struct: the changed copy is written back.
            ItemCheck check = ret[index];
            check.itemCnt += c.p5;
            ret[index] = check;
        }
        for (int i = 0; i < ret.Count; i++)
        {
            ItemCheck check = ret[i];
            // Scaled after summing, using long so count × rate can't overflow int. For example, 30
            // items at 5000 give 15, and 1 item at 5000 gives 0.
            check.itemCnt = (int)((long)check.itemCnt * rate / 10000);
            ret[i] = check;
        }
        // Drops items whose share came to 0, so a low rate can leave the list empty.
        ret.RemoveAll(delegate (ItemCheck c) { return c.itemCnt <= 0; });
        return ret;
    }

    public bool HasFlag(uint flag)
    {
        // True when any bit of flag is set, not only when all of them are.
        return (Flags & flag) != 0;
    }

    public bool isEquip
    {
        get { return IK1 == ItemKind1.EQUIP; }
    }

    public bool isGodWeaponSton
    {
        get { return IK3 == ItemKind3.ITEM_EQUIP_MATERIAL_SOUL_STONE || IK3 == ItemKind3.ITEM_CANUSE_SOUL_STONE; }
    }

    public bool isSoulToken
    {
        get { return IK3 == ItemKind3.ITEM_CANUSE_SOUL_TOKEN; }
    }

    public bool HasItemFunc(int funid)
    {
        if (ItemFunParam == null)
            return false;
        foreach (FunItemConf f in ItemFunParam)
        {
            if (f.FuncID == funid)
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when the role level lies between level and MaxUselevel (0 = no upper limit).
    /// </summary>
    public bool MeetLevel(int role_level)
    {
        // With level 10 and MaxUselevel 0, role level 50 passes; with MaxUselevel 30 it fails.
        return role_level >= level && (MaxUselevel <= 0 || role_level <= MaxUselevel);
    }

    /// <summary>
    /// A soul stone fits a god weapon of at least its own item level.
    /// </summary>
    public bool CheckSoulStoneCondition(int weapon_level)
    {
        // Always false for items that are not soul stones, whatever the weapon level.
        return isGodWeaponSton && weapon_level >= ItemLevel;
    }
    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        // TryParse leaves 0 on an empty or bad cell, so a broken ID cell gives row ID 0 rather
        // than an error.
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        this.Name = resource_reader.GetValueByCol("Name");
        Int16.TryParse(resource_reader.GetValueByCol("Version"), out this.Version);
        Int16.TryParse(resource_reader.GetValueByCol("EditionType"), out this.EditionType);
        Int32.TryParse(resource_reader.GetValueByCol("IK1"), out this.IK1);
        Int32.TryParse(resource_reader.GetValueByCol("IK2"), out this.IK2);
        Int16.TryParse(resource_reader.GetValueByCol("IK3"), out this.IK3);
        Int32.TryParse(resource_reader.GetValueByCol("Quality"), out this.Quality);
        Int32.TryParse(resource_reader.GetValueByCol("level"), out this.level);
        Int32.TryParse(resource_reader.GetValueByCol("ItemLevel"), out this.ItemLevel);
        Int32.TryParse(resource_reader.GetValueByCol("MaxUselevel"), out this.MaxUselevel);
        Int32.TryParse(resource_reader.GetValueByCol("occupation"), out this.occupation);
        Int32.TryParse(resource_reader.GetValueByCol("Count"), out this.Count);
        Int32.TryParse(resource_reader.GetValueByCol("SellPrice"), out this.SellPrice);
        Int32.TryParse(resource_reader.GetValueByCol("QuickBuyPrice"), out this.QuickBuyPrice);
        UInt32.TryParse(resource_reader.GetValueByCol("Flags"), out this.Flags);
        // True only when the cell is exactly "1"; any other text, "true" included, gives false.
        this.CanUse = resource_reader.GetValueByCol("CanUse") == "1";
        this.CanNotUseInFight = resource_reader.GetValueByCol("CanNotUseInFight") == "1";
        Int32.TryParse(resource_reader.GetValueByCol("EndTime"), out this.EndTime);
        Int32.TryParse(resource_reader.GetValueByCol("MaxStar"), out this.MaxStar);
        Int16.TryParse(resource_reader.GetValueByCol("SuitID"), out this.SuitID);
        Int32.TryParse(resource_reader.GetValueByCol("ConvertEquipId"), out this.ConvertEquipId);
        Int32.TryParse(resource_reader.GetValueByCol("EquipConvertPer"), out this.EquipConvertPer);
        Int32.TryParse(resource_reader.GetValueByCol("EquipConvertMoneyCost"), out this.EquipConvertMoneyCost);
        // Each struct-list cell is converted with the element type from GetStructListType, then
        // cast to the field's array type. Any failure, a bad cast included, is rethrown as a plain
        // Exception whose text holds the row ID and e.ToString(), and it ends the load of this
        // row.
        try
        {
            System.Type stype = StructListToXML.GetStructListType("EquipConvertCostConf[]");
            string str = resource_reader.GetValueByCol("EquipConvertCost");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.EquipConvertCost = (EquipConvertCostConf[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        Int32.TryParse(resource_reader.GetValueByCol("ComposeEquipId"), out this.ComposeEquipId);
        try
        {
            System.Type stype = StructListToXML.GetStructListType("EquipConvertCostConf[]");
            string str = resource_reader.GetValueByCol("ComposeEquipCost");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ComposeEquipCost = (EquipConvertCostConf[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("EquipHoldEffectConfig[]");
            string str = resource_reader.GetValueByCol("HoldEffect");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.HoldEffect = (EquipHoldEffectConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("EquipHoldEffectConfig[]");
            string str = resource_reader.GetValueByCol("QualityEffect");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.QualityEffect = (EquipHoldEffectConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("FunItemConf[]");
            string str = resource_reader.GetValueByCol("ItemFunParam");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ItemFunParam = (FunItemConf[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("FunItemConf[]");
            string str = resource_reader.GetValueByCol("ItemFunParamRandom");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.ItemFunParamRandom = (FunItemConf[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("ItemUseConditionConfig[]");
            string str = resource_reader.GetValueByCol("UseCondition");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.UseCondition = (ItemUseConditionConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        try
        {
            System.Type stype = StructListToXML.GetStructListType("ItemUseConditionConfig[]");
            string str = resource_reader.GetValueByCol("UseConditionOr");
            System.Array arry = StructListToXML.XMLToArray(str, stype);
            this.UseConditionOr = (ItemUseConditionConfig[])arry;
        }
        catch (Exception e)
        {
            throw new Exception(String.Format("ID:{0} {1} ", this.ID, e.ToString()));
        }
        // Text columns are stored as read, with no parsing or trimming.
        this.IconFile = resource_reader.GetValueByCol("IconFile");
        this.Resource = resource_reader.GetValueByCol("Resource");
        this.Comment = resource_reader.GetValueByCol("Comment");
    }
}

