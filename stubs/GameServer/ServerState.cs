// Stands in for the game server: its accounts and their roles, the rules of a role's name and
// the role cap, and (with a data folder) the file that keeps them between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        public int Sn { get; set; }
        public string Name { get; set; }
        public int Occupation { get; set; }
        public int Level { get; set; }
        public int Camp { get; set; }
        public int Money { get; set; }
        public int Exp { get; set; }
        public int MapId { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        /// <summary>Unix seconds of the last save (creation, entering the game).</summary>
        public uint SaveTime { get; set; }

        public RoleRecord Copy()
        {
            return (RoleRecord)MemberwiseClone();
        }
    }

    public class AccountRecord
    {
        public string Account { get; set; }
        public string Password { get; set; }
        /// <summary>In the order they were made.</summary>
        public List<RoleRecord> Roles { get; set; } = new List<RoleRecord>();
    }

    public partial class ServerState
    {
        // Create results, as the client's role selection reads them.
        public const int CreateOk = 0;
        public const int CreateFailed = 1;
        public const int CreateSameName = 3;
        public const int CreateInvalidName = 4;
        public const int CreateTooMany = 6;

        public const int MaxRoles = 3;
        public const int MaxNameLength = 12;
        public const int OccupationCount = 3;
        /// <summary>A new role's camp: none yet (CampType.CT_NO_CAMP); it chooses one in the game.</summary>
        public const int NoCamp = 100;

        // Where a new role starts: the main city (map 1 of res/table/MapReference.txt) at its
        // first position.
        public const int StartMap = 1;
        public const float StartX = 100f;
        public const float StartY = 120f;

        class StateFile
        {
            public int NextSn { get; set; }
            public List<AccountRecord> Accounts { get; set; } = new List<AccountRecord>();
        }

        readonly object lock_ = new object();
        readonly string file_;
        StateFile state_ = new StateFile { NextSn = 1001 };

        /// <summary>dataFolder null: kept in memory only.</summary>
        public ServerState(string dataFolder)
        {
            if (dataFolder == null)
                return;
            Directory.CreateDirectory(dataFolder);
            file_ = Path.Combine(dataFolder, "accounts.json");
            if (File.Exists(file_))
                state_ = JsonSerializer.Deserialize<StateFile>(File.ReadAllText(file_));
        }

        /// <summary>
        /// A known account must give its password; an unknown one is opened with the password
        /// given. An empty account is refused.
        /// </summary>
        public bool Login(string account, string password)
        {
            if (string.IsNullOrEmpty(account))
                return false;
            lock (lock_)
            {
                AccountRecord record = Find(account);
                if (record != null)
                    return record.Password == (password ?? string.Empty);
                state_.Accounts.Add(new AccountRecord { Account = account, Password = password ?? string.Empty });
                Save();
                return true;
            }
        }

        /// <summary>Copies of the account's roles, in order.</summary>
        public List<RoleRecord> GetRoles(string account)
        {
            lock (lock_)
            {
                List<RoleRecord> roles = new List<RoleRecord>();
                AccountRecord record = Find(account);
                if (record != null)
                    foreach (RoleRecord role in record.Roles)
                        roles.Add(role.Copy());
                return roles;
            }
        }

        public int CreateRole(string account, string name, int occupation)
        {
            lock (lock_)
            {
                AccountRecord record = Find(account);
                if (record == null || occupation < 0 || occupation >= OccupationCount)
                    return CreateFailed;
                if (record.Roles.Count >= MaxRoles)
                    return CreateTooMany;
                name = name == null ? string.Empty : name.Trim();
                if (!ValidName(name))
                    return CreateInvalidName;
                foreach (AccountRecord other in state_.Accounts)
                    foreach (RoleRecord role in other.Roles)
                        if (string.Equals(role.Name, name, StringComparison.OrdinalIgnoreCase))
                            return CreateSameName;
                // The newest save time of the account's roles, so that the role list picks it.
                uint saveTime = Now();
                foreach (RoleRecord role in record.Roles)
                    saveTime = Math.Max(saveTime, role.SaveTime + 1);
                record.Roles.Add(new RoleRecord
                {
                    Sn = state_.NextSn++,
                    Name = name,
                    Occupation = occupation,
                    Level = 1,
                    Camp = NoCamp,
                    MapId = StartMap,
                    X = StartX,
                    Y = StartY,
                    SaveTime = saveTime,
                });
                Save();
                return CreateOk;
            }
        }

        /// <summary>1 to MaxNameLength letters and digits (any script).</summary>
        public static bool ValidName(string name)
        {
            if (string.IsNullOrEmpty(name) || new StringInfo(name).LengthInTextElements > MaxNameLength)
                return false;
            foreach (char c in name)
                if (!char.IsLetterOrDigit(c))
                    return false;
            return true;
        }

        /// <summary>Deletes those of the sns that are the account's roles; how many went.</summary>
        public int RemoveRoles(string account, IEnumerable<int> sns)
        {
            lock (lock_)
            {
                AccountRecord record = Find(account);
                if (record == null)
                    return 0;
                HashSet<int> remove = new HashSet<int>(sns);
                int removed = record.Roles.RemoveAll(r => remove.Contains(r.Sn));
                if (removed > 0)
                    Save();
                return removed;
            }
        }

        /// <summary>
        /// The account's role sn enters the game: its save time becomes now (so it is the newest).
        /// A copy of it; null when it is not the account's.
        /// </summary>
        public RoleRecord EnterGame(string account, int sn)
        {
            lock (lock_)
            {
                AccountRecord record = Find(account);
                RoleRecord role = record == null ? null : record.Roles.Find(r => r.Sn == sn);
                if (role == null)
                    return null;
                uint saveTime = Now();
                foreach (RoleRecord other in record.Roles)
                    if (other != role)
                        saveTime = Math.Max(saveTime, other.SaveTime + 1);
                role.OfflineHours += (int)(Math.Max(saveTime, role.SaveTime) - role.SaveTime) / 3600;
                role.SaveTime = Math.Max(saveTime, role.SaveTime);
                Save();
                return role.Copy();
            }
        }

        AccountRecord Find(string account)
        {
            return state_.Accounts.Find(a => a.Account == account);
        }

        /// <summary>The time a test holds the clock at (GameServer.PassTime); 0: the clock runs.</summary>
        internal static volatile uint HeldNow;

        /// <summary>The time now in seconds since 1970 (UTC).</summary>
        internal static uint Now()
        {
            uint held = HeldNow;
            return held != 0 ? held : (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        void Save()
        {
            if (file_ == null)
                return;
            string temp = file_ + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(state_, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) }));
            File.Move(temp, file_, true);
        }
    }
}
