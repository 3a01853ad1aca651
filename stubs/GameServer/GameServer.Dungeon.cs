// Stands in for the game server: the dungeon requests (DUNGEON, Proto.C2SDungeon, subid a
// Proto.C2SDungeon.Request) and the part of the enter-game ExtData they change. The client has no
// handler for DUNGEON answers, so nothing is sent back at once; what a request changes, the client
// reads at its next entering, in ExtData (MainPlayer's enter_count and tl_vip_lvup_falg readers):
//   EnterDungeon (dungeon_id)              one entry of the dungeon today (UTC)
//   WipeDungeon (dungeon_id, wipe_count)   wipe_count entries
// The dungeon must be a map of type dungeon (2) in the game's map table (MapReference.txt); where
// the table names its FreeEnterCount, the entries of a day stop there. Entries are kept per role
// and counted from 0 again on a new day: EnterCount {type 0, id the dungeon, count}.
// ImmediateWipeDungeon, ExitDungeon and the arena, battlefield, boss and ranking requests are
// logged and dropped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>Dungeon id to the entries on EnterDay.</summary>
        public Dictionary<int, int> DungeonEnters { get; set; } = new Dictionary<int, int>();
        /// <summary>The day (UTC, days since 1970) of DungeonEnters.</summary>
        public int EnterDay { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The EnterCount type of a dungeon (MainPlayer reads 0 as a dungeon's).</summary>
        const int DungeonEnterType = 0;
        const int DungeonMapType = 2;

        readonly MapTable maps_ = MapTable.Load();

        static int Today()
        {
            return (int)(DateTime.UtcNow.Date - DateTime.UnixEpoch).TotalDays;
        }

        void OnDungeon(Session session, IntPtr msg)
        {
            Proto.C2SDungeon.Request request = (Proto.C2SDungeon.Request)Proto.C2SDungeon.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.C2SDungeon.Request.EnterDungeon:
                DungeonEnter(sn, Proto.C2SDungeon.get_dungeon_id(msg), 1, "entered");
                break;
            case Proto.C2SDungeon.Request.WipeDungeon:
                DungeonEnter(sn, Proto.C2SDungeon.get_dungeon_id(msg), Proto.C2SDungeon.get_wipe_count(msg), "wiped");
                break;
            default:
                Log("dropped dungeon " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void DungeonEnter(int sn, int dungeonId, int times, string what)
        {
            MapTable.Row map = maps_.Get(dungeonId);
            if (map == null || map.Type != DungeonMapType || times <= 0)
            {
                Log("dropped dungeon " + dungeonId + " x" + times + " of " + sn + ": not a dungeon of the map table");
                return;
            }
            int today = Today();
            string refused = null;
            int count = state_.ChangeRole(sn, role =>
            {
                if (role.EnterDay != today)
                {
                    role.DungeonEnters.Clear();
                    role.EnterDay = today;
                }
                int n;
                role.DungeonEnters.TryGetValue(dungeonId, out n);
                if (map.FreeEnterCount > 0 && n + times > map.FreeEnterCount)
                {
                    refused = n + " of " + map.FreeEnterCount + " entries used";
                    return n;
                }
                role.DungeonEnters[dungeonId] = n + times;
                return n + times;
            });
            Log("dungeon " + dungeonId + " " + what + " x" + times + " by " + sn + (refused == null ? "" : " refused: " + refused) + ": " + count + " entries today");
        }

        /// <summary>The role's entries of today, its VIP award flags, its misc state (GameServer.Misc.cs), its group day (GameServer.Guild.cs) and quiz (GameServer.Quiz.cs), in the enter-game ExtData.</summary>
        partial void FillExtData(IntPtr ext, int sn)
        {
            int today = Today();
            RoleRecord role = state_.FindRole(sn);
            if (role == null)
                return;
            if (role.EnterDay == today)
            {
                foreach (KeyValuePair<int, int> one in role.DungeonEnters)
                {
                    IntPtr count = Proto.ExtData.add_enter_count(ext);
                    Proto.EnterCount.set_type(count, DungeonEnterType);
                    Proto.EnterCount.set_id(count, one.Key);
                    Proto.EnterCount.set_count(count, one.Value);
                }
            }
            if (role.VipAwards.Count > 0)
                FillFlags(Proto.ExtData.get_tl_vip_lvup_falg(ext), role.VipAwards);
            FillMiscExtData(ext, role);
            FillGroupExtData(ext, role);
            FillQuizExtData(ext, role);
        }
    }

    /// <summary>
    /// What the server knows of each map: its type and its free entries a day (0: none named), read
    /// from the game's map table (MapReference.txt), found as ItemTable finds its table.
    /// </summary>
    public class MapTable
    {
        const string FileName = "MapReference.txt";

        public class Row
        {
            public int Id;
            public int Type;
            public int FreeEnterCount;
        }

        readonly Dictionary<int, Row> rows_ = new Dictionary<int, Row>();

        public Row Get(int id)
        {
            Row row;
            return rows_.TryGetValue(id, out row) ? row : null;
        }

        public static MapTable Load()
        {
            MapTable table = new MapTable();
            string file = ItemTable.FindFile(FileName);
            if (file == null)
            {
                Console.WriteLine("GameServer: no " + FileName + " found; no map is known");
                return table;
            }
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
                return table;
            List<string> header = new List<string>(lines[0].Split('\t'));
            int id = header.IndexOf("ID"), type = header.IndexOf("Type"), free = header.IndexOf("FreeEnterCount");
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split('\t');
                int v;
                if (id < 0 || cols.Length <= id || !int.TryParse(cols[id], NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                    continue;
                table.rows_[v] = new Row { Id = v, Type = ItemTable.Int(cols, type), FreeEnterCount = ItemTable.Int(cols, free) };
            }
            return table;
        }
    }
}
