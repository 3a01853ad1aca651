using System;
using System.Collections.Generic;

/// <summary>
/// Lookups over the map object table (MapObjectConfigReference rows: objects and roles placed on
/// maps, position "x,y,z").
/// </summary>
static class MapObjectPosition
{
    /// <summary>
    /// The ground position (x and z) of a position cell; 0,0 for an empty or bad cell.
    /// </summary>
    public static void Parse(string position, out float x, out float z)
    {
        x = 0f;
        z = 0f;
        if (string.IsNullOrEmpty(position))
            return;
        string[] parts = position.Split(',');
        float[] v = new float[parts.Length];
        for (int i = 0; i < parts.Length; ++i)
            float.TryParse(parts[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v[i]);
        if (v.Length >= 3)
        {
            x = v[0];
            z = v[2];
        }
        else if (v.Length == 2)
        {
            x = v[0];
            z = v[1];
        }
    }
}

/// <summary>
/// The exits (warp points) of a map: its objects that are not roles.
/// </summary>
public class MapWarpPointTable
{
    public class Info
    {
        public string name;
        public float X;
        public float Z;
        public bool available;
    }

    /// <summary>
    /// In display order (the rows' index).
    /// </summary>
    public static List<Info> GetAllWarpPoints(int map_id)
    {
        List<MapObjectConfigReference> rows = new List<MapObjectConfigReference>();
        Global.mapobj_config_mgr.ForEach(delegate (MapObjectConfigReference r)
        {
            if (r.map == map_id && !r.isRole)
                rows.Add(r);
        });
        rows.Sort(delegate (MapObjectConfigReference a, MapObjectConfigReference b) { return a.index.CompareTo(b.index); });
        List<Info> ret = new List<Info>();
        foreach (MapObjectConfigReference r in rows)
        {
            Info info = new Info();
            info.name = r.Name;
            info.available = r.available;
            MapObjectPosition.Parse(r.position, out info.X, out info.Z);
            ret.Add(info);
        }
        return ret;
    }
}

/// <summary>
/// A map and a ground position on it.
/// </summary>
public struct MapAndPos
{
    public int MapId;
    public float X;
    public float Z;
}

/// <summary>
/// Where a role (NPC) stands.
/// </summary>
public static class MapRolePositionTable
{
    /// <summary>
    /// The map and position of the role when it stands on exactly one map; otherwise MapId 0.
    /// </summary>
    public static void GetRolePositionIfInSingleMap(int role_ref, out MapAndPos pos)
    {
        MapAndPos found = new MapAndPos();
        bool single = true;
        Global.mapobj_config_mgr.ForEach(delegate (MapObjectConfigReference r)
        {
            if (!r.isRole || r.refid != role_ref)
                return;
            if (found.MapId != 0 && found.MapId != r.map)
                single = false;
            found.MapId = r.map;
            MapObjectPosition.Parse(r.position, out found.X, out found.Z);
        });
        pos = single ? found : new MapAndPos();
    }
}
