using System.Collections.Generic;

/// <summary>
/// Quests of the main player grouped by the map of their NPC: the current map's group first, then
/// the other maps by id, and quests whose NPC stands on no map last. A quest whose NPC stands on
/// several maps is listed once under each of them.
/// </summary>
public class QuestListGroupByMap
{
    public enum Kind
    {
        /// <summary>Quests the player can take and has not taken, under the map of the NPC that gives them.</summary>
        Unaccepted,
    }

    public class Info
    {
        public QuestReference Ref;
        /// <summary>The map the NPC stands on; 0 for none.</summary>
        public int MapId;
    }

    readonly Kind kind_;
    readonly bool includeAboveLevel_;

    /// <param name="includeAboveLevel">Also list quests the player's level is still too low for.</param>
    public QuestListGroupByMap(Kind kind, bool includeAboveLevel)
    {
        kind_ = kind;
        includeAboveLevel_ = includeAboveLevel;
    }

    public IEnumerable<Info> GetInfoList()
    {
        List<QuestReference> quests = new List<QuestReference>();
        if (kind_ == Kind.Unaccepted)
        {
            Global.quest_mgr.ForEach(delegate(QuestReference qr)
            {
                if (NpcQuestList.CanAccept(qr, includeAboveLevel_))
                    quests.Add(qr);
            });
        }

        // The maps each NPC stands on, from the map object table.
        Dictionary<int, List<int>> npcMaps = new Dictionary<int, List<int>>();
        Global.mapobj_config_mgr.ForEach(delegate(MapObjectConfigReference r)
        {
            if (!r.isRole)
                return;
            List<int> maps;
            if (!npcMaps.TryGetValue(r.refid, out maps))
            {
                maps = new List<int>();
                npcMaps.Add(r.refid, maps);
            }
            if (!maps.Contains(r.map))
                maps.Add(r.map);
        });

        List<Info> ret = new List<Info>();
        foreach (QuestReference qr in quests)
        {
            List<int> maps;
            if (!npcMaps.TryGetValue(qr.StartNpcTypeId, out maps))
            {
                ret.Add(new Info { Ref = qr, MapId = 0 });
                continue;
            }
            foreach (int map in maps)
                ret.Add(new Info { Ref = qr, MapId = map });
        }

        int current = World.currentMapRefid;
        ret.Sort(delegate(Info a, Info b)
        {
            int ka = GroupKey(a.MapId, current);
            int kb = GroupKey(b.MapId, current);
            if (ka != kb)
                return ka.CompareTo(kb);
            return a.Ref.ID.CompareTo(b.Ref.ID);
        });
        return ret;
    }

    /// <summary>Sort key of a map's group: the current map first, no map last.</summary>
    static int GroupKey(int mapId, int currentMap)
    {
        if (mapId == currentMap)
            return int.MinValue;
        if (mapId == 0)
            return int.MaxValue;
        return mapId;
    }
}
