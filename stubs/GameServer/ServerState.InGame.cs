// Stands in for the game server: the in-game state it keeps per role (the bag, the quests held and
// the quests handed in), the item rules it knows from the item table, and the lookups the in-game
// handlers (GameServer.InGame.cs) make. Kept with the accounts (and in their file, when there is
// one).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServerStandIn
{
    /// <summary>One bag slot of a role.</summary>
    public class ItemRecord
    {
        public int Index { get; set; }
        public int RefId { get; set; }
        public int Count { get; set; }
        public long Sn { get; set; }
    }

    /// <summary>A quest a role holds, in its slot of the role's quest list.</summary>
    public class QuestRecord
    {
        public int QuestId { get; set; }
        public int Index { get; set; }
        public int NpcSn { get; set; }
    }

    public partial class RoleRecord
    {
        /// <summary>The bag; null until the role first enters the game (it gets the starter items then).</summary>
        public List<ItemRecord> Bag { get; set; }
        public List<QuestRecord> Quests { get; set; } = new List<QuestRecord>();
        /// <summary>Quest id to the times it was handed in.</summary>
        public Dictionary<int, int> CompletedQuests { get; set; } = new Dictionary<int, int>();
        /// <summary>The last item serial given out to this role.</summary>
        public int ItemSerial { get; set; }

        public ItemRecord ItemAt(int index)
        {
            return Bag == null ? null : Bag.Find(i => i.Index == index);
        }

        /// <summary>A new item in the bag slot (its serial is the role's sn and a running number).</summary>
        public ItemRecord AddItem(int index, int refId, int count)
        {
            ItemRecord item = new ItemRecord { Index = index, RefId = refId, Count = count, Sn = ((long)Sn << 32) | (uint)++ItemSerial };
            Bag.Add(item);
            return item;
        }
    }

    public partial class ServerState
    {
        /// <summary>A copy of the role with that sn, of any account; null when there is none.</summary>
        public RoleRecord FindRole(int sn)
        {
            lock (lock_)
            {
                RoleRecord role = FindRoleLocked(r => r.Sn == sn);
                return role == null ? null : role.Copy();
            }
        }

        /// <summary>A copy of the role of that name (names are unique, any case); null when there is none.</summary>
        public RoleRecord FindRoleByName(string name)
        {
            lock (lock_)
            {
                RoleRecord role = FindRoleLocked(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
                return role == null ? null : role.Copy();
            }
        }

        /// <summary>Told after each ChangeRole, outside the lock: copies of the role before and after.</summary>
        public Action<RoleRecord, RoleRecord> RoleChanged;

        /// <summary>
        /// Runs change on the role with that sn under the state's lock and keeps the result; what
        /// change returns (default when there is no such role). change must not hand out the
        /// role's lists.
        /// </summary>
        public T ChangeRole<T>(int sn, Func<RoleRecord, T> change)
        {
            RoleRecord before, after;
            T result;
            lock (lock_)
            {
                RoleRecord role = FindRoleLocked(r => r.Sn == sn);
                if (role == null)
                    return default(T);
                before = role.Copy();
                result = change(role);
                Save();
                after = role.Copy();
            }
            if (RoleChanged != null)
                RoleChanged(before, after);
            return result;
        }

        RoleRecord FindRoleLocked(Predicate<RoleRecord> match)
        {
            foreach (AccountRecord account in state_.Accounts)
            {
                RoleRecord role = account.Roles.Find(match);
                if (role != null)
                    return role;
            }
            return null;
        }
    }

    /// <summary>
    /// Where the game's tables are (res/table; the setting GAME_SERVER_TABLES, else the first res/table
    /// found upwards from the program's folder or the working folder) and how a cell reads; the rows
    /// are read with the game's own classes (ConfigRows).
    /// </summary>
    public static class ItemTable
    {
        public const string TablesSetting = "GAME_SERVER_TABLES";

        /// <summary>The whole number in a cell (0 when absent or not a number).</summary>
        internal static int Int(string[] cols, int at)
        {
            int v;
            return at >= 0 && at < cols.Length && int.TryParse(cols[at], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>A table file of the game's: in GAME_SERVER_TABLES, else in the first res/table found upwards.</summary>
        internal static string FindFile(string fileName)
        {
            string folder = Environment.GetEnvironmentVariable(TablesSetting);
            if (!string.IsNullOrEmpty(folder))
                return File.Exists(Path.Combine(folder, fileName)) ? Path.Combine(folder, fileName) : null;
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string file = Path.Combine(dir, "res", "table", fileName);
                    if (File.Exists(file))
                        return file;
                }
            }
            return null;
        }
    }
}
