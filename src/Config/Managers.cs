/*
 * Declares one manager per config table on top of the generic ReferenceManager base. Each manager
 * names its table and returns the row's ID field as its key. Most add nothing more. Two override
 * OnLoaded so that each row is also copied into a two-dimensional array in Global, which lets
 * player and deploy rows be read by index as well as by ID. A few managers add lookups that scan
 * the base's list_ in order, so their cost grows with the table size.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Like most managers below, this one only supplies the table name and the key field. All loading
/// and lookup behaviour comes from the base.
/// </summary>
public class ItemReferenceManager : ReferenceManager<ItemReference>
{
    public override string TableName { get { return "ItemReference"; } }
    protected override int GetID(ItemReference r) { return r.ID; }
}

/// <summary>
/// Role rows; the player rows (occupation 1-3, level 1-200) also fill Global.player_property.
/// </summary>
public class RoleReferenceManager : ReferenceManager<RoleReference>
{
    public override string TableName { get { return "RoleReference"; } }
    protected override int GetID(RoleReference r) { return r.ID; }

    protected override void OnLoaded(RoleReference r)
    {
        // Occupation is 1-based in the table, while the array's first dimension is 0-based, so
        // Occupation 1 lands in index 0. A row with Occupation 0 becomes -1 and fails the check
        // below.
        int occupation = r.Occupation - 1;
        // Rows outside either bound are skipped silently rather than throwing. Level must be at
        // least 1, so column 0 of the second dimension is never filled. Example: Occupation 2 and
        // Level 10 store the row at [1, 10]. A later row with the same pair overwrites the earlier
        // one.
        if (occupation >= 0 && occupation < Global.player_property.GetLength(0) && r.Level > 0 && r.Level < Global.player_property.GetLength(1))
            Global.player_property[occupation, r.Level] = r;
    }
}

public class SkillReferenceManager : ReferenceManager<SkillReference>
{
    public override string TableName { get { return "SkillReference"; } }
    protected override int GetID(SkillReference r) { return r.ID; }
}

public class BuffReferenceManager : ReferenceManager<BuffReference>
{
    public override string TableName { get { return "BuffReference"; } }
    protected override int GetID(BuffReference r) { return r.ID; }
}

public class MapObjectReferenceManager : ReferenceManager<MapObjectReference>
{
    public override string TableName { get { return "MapObjectReference"; } }
    protected override int GetID(MapObjectReference r) { return r.ID; }
}

public class MapReferenceManager : ReferenceManager<MapReference>
{
    public override string TableName { get { return "MapReference"; } }
    protected override int GetID(MapReference r) { return r.ID; }
}

/// <summary>
/// The misc table. Loading a row whose misc_conf is empty sets the GameConfig member it names
/// (MiscReference.LoadConfig).
/// </summary>
public class MiscManager : ReferenceManager<MiscReference>
{
    public override string TableName { get { return "MiscReference"; } }
    protected override int GetID(MiscReference r) { return r.ID; }

    /// <summary>
    /// Public pass-through to the base GetReference lookup by ID.
    /// </summary>
    public MiscReference GetMiscReference(int id)
    {
        return GetReference(id);
    }
}

public class MapObjectConfigReferenceManager : ReferenceManager<MapObjectConfigReference>
{
    public override string TableName { get { return "MapObjectConfigReference"; } }
    protected override int GetID(MapObjectConfigReference r) { return r.ID; }
}

public class StarReferenceManager : ReferenceManager<StarReference>
{
    public override string TableName { get { return "StarReference"; } }
    protected override int GetID(StarReference r) { return r.ID; }
}

public class QuestReferenceManager : ReferenceManager<QuestReference>
{
    public override string TableName { get { return "QuestReference"; } }
    protected override int GetID(QuestReference r) { return r.ID; }
}

public class SoulManager : ReferenceManager<SoulReference>
{
    public override string TableName { get { return "SoulReference"; } }
    protected override int GetID(SoulReference r) { return r.ID; }
}

/// <summary>
/// The schedule table: scripts the client runs at set times (GenericScriptReference rows).
/// </summary>
public class ScheudleManager : ReferenceManager<GenericScriptReference>
{
    /// <summary>
    /// The table name differs from the class name, and loading goes by this string. The rows are
    /// GenericScriptReference objects.
    /// </summary>
    public override string TableName { get { return "ScheduleReference"; } }
    protected override int GetID(GenericScriptReference r) { return r.ID; }
}

public class SuitReferenceManager : ReferenceManager<SuitReference>
{
    public override string TableName { get { return "SuitReference"; } }
    protected override int GetID(SuitReference r) { return r.ID; }
}

public class TitleReferenceManager : ReferenceManager<TitleReference>
{
    public override string TableName { get { return "TitleReference"; } }
    protected override int GetID(TitleReference r) { return r.ID; }
}

public class ProductReferenceManager : ReferenceManager<ProductReference>
{
    public override string TableName { get { return "ProductReference"; } }
    protected override int GetID(ProductReference r) { return r.ID; }

    /// <summary>
    /// The ID of the recipe that makes item_id; 0 when none does.
    /// </summary>
    public int GetProductReferenceIdByItemID(int item_id)
    {
        // Linear scan in list_ order. If several recipes share an itemID, the first one in the
        // list wins.
        foreach (ProductReference r in list_)
        {
            if (r.itemID == item_id)
                return r.ID;
        }
        return 0;
    }
}

/// <summary>
/// Soul deploy (阵法) rows, also kept in Global.deploy_property by position and level.
/// </summary>
public class SoulDeployManager : ReferenceManager<SoulDeployReference>
{
    public override string TableName { get { return "SoulDeployReference"; } }
    protected override int GetID(SoulDeployReference r) { return r.ID; }

    protected override void OnLoaded(SoulDeployReference r)
    {
        // Unlike the role table, DeployPos and Level are both used as 0-based indexes exactly as
        // stored. So DeployPos 0 with Level 0 goes to [0, 0]. Out-of-range rows are skipped, and a
        // duplicate pair overwrites the earlier row.
        if (r.DeployPos >= 0 && r.DeployPos < Global.deploy_property.GetLength(0) && r.Level >= 0 && r.Level < Global.deploy_property.GetLength(1))
            Global.deploy_property[r.DeployPos, r.Level] = r;
    }
}

public class SkyBookReferenceManager : ReferenceManager<SkyBookReference>
{
    public override string TableName { get { return "SkyBookReference"; } }
    protected override int GetID(SkyBookReference r) { return r.ID; }
}

public class QuestionReferenceManager : ReferenceManager<QuestionReference>
{
    public override string TableName { get { return "QuestionReference"; } }
    protected override int GetID(QuestionReference r) { return r.ID; }
}

public class GodWeaponReferenceManager : ReferenceManager<GodWeaponReference>
{
    public override string TableName { get { return "GodWeaponReference"; } }
    protected override int GetID(GodWeaponReference r) { return r.ID; }

    /// <summary>
    /// The god weapons of one occupation at one grade (Level), in table order.
    /// </summary>
    public ArrayList GetLevelReference(int occupation, int level)
    {
        // Always returns a fresh list, empty when nothing matches and never null. Its elements are
        // GodWeaponReference and must be cast back by the caller.
        ArrayList ret = new ArrayList();
        foreach (GodWeaponReference r in list_)
        {
            // Both occupation and grade must match exactly, and the whole list is scanned on every
            // call.
            if (r.Occupation == occupation && r.Level == level)
                ret.Add(r);
        }
        return ret;
    }
}
