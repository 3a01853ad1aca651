using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The NPCs placed on a map (the roles of the map object table), with where they stand.
/// </summary>
public class NpcPosList
{
    public class Entry
    {
        public RoleReference Role;
        /// <summary>Ground position: x, and z in y.</summary>
        public Vector2 Pos;
    }

    /// <summary>The visible NPCs of a map in display order; empty for a map without any.</summary>
    public static IEnumerable<Entry> Get(int mapId)
    {
        List<MapObjectConfigReference> rows = new List<MapObjectConfigReference>();
        Global.mapobj_config_mgr.ForEach(delegate(MapObjectConfigReference r)
        {
            if (r.isRole && r.available && r.map == mapId)
                rows.Add(r);
        });
        rows.Sort(delegate(MapObjectConfigReference a, MapObjectConfigReference b) { return a.index.CompareTo(b.index); });
        List<Entry> entries = new List<Entry>();
        foreach (MapObjectConfigReference r in rows)
        {
            RoleReference role = Global.role_mgr.GetReference(r.refid);
            if (role == null)
                continue;
            Entry e = new Entry();
            e.Role = role;
            float x, z;
            MapObjectPosition.Parse(r.position, out x, out z);
            e.Pos = new Vector2(x, z);
            entries.Add(e);
        }
        return entries;
    }
}

/// <summary>An object on the map that can be opened (a box, a plant): its sn and its table row.</summary>
public class MapObject
{
    public readonly int sn;
    public readonly MapObjectReference reference;

    public MapObject(int sn, MapObjectReference reference)
    {
        this.sn = sn;
        this.reference = reference;
    }
}

/// <summary>The world boss fight as the server reports it; -1 while a value is unknown.</summary>
public class WorldBossData
{
    public int mWorldBossMaxHp = -1;
    public int mWorldBossHp = -1;
    public int mMyScore = -1;
}

/// <summary>A grain cart (provender escort) queried by the player, to intercept it.</summary>
public class ProvInfo
{
    public string player_name = string.Empty;
    public int level;
    public int camp;
    public string group_name = string.Empty;
    /// <summary>The cart's quality (ProvenderInfoConfig id).</summary>
    public int provender_id;
    /// <summary>How often the cart has been intercepted.</summary>
    public int intercept_count;
    /// <summary>Seconds left until the cart arrives.</summary>
    public int cdtime;
}
