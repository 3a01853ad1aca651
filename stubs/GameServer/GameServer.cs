// Stands in for the game server. Listens on 127.0.0.1 only and speaks the client's framing
// (NetworkManager): each message is
//     u32 payloadLength | u32 protocolType | payload        (little-endian)
// where payload is a libproto-serialized Proto message, built and read here with the game's own
// Proto bindings. Every answer is computed from the request and the server's own state
// (ServerState): no canned replies.
//   LOGIN [DBPlayerList: account, tokens[0] = password]  -> ROLE_LIST (without account: refused)
//   ROLE_LIST [DBPlayerList]                             -> the player leaves the game; ROLE_LIST
//   CREATE_ROLE [DBCreatePlayer: name, base_data.occupation]
//                                                        -> CREATE_RESULT [SN] (0 ok, 1 failed,
//                                                           3 same name, 4 bad name, 6 too many),
//                                                           then ROLE_LIST when it is 0
//   REMOVE_ROLE [DBPlayerList: sn[]]                     -> ROLE_LIST (a group's leader stays:
//                                                           CREATE_RESULT 5 first)
//   ENTER_GAME [SN: the role's sn]                       -> MAIN_PLAYER_INFO [PlayerInfo],
//                                                           MAIN_PLAYER_BASE [PlayerBase],
//                                                           MAIN_PLAYER_EXT [ExtData]
// Each role list carries the server's time (time); the roles in the game are told it once a second
// and, at midnight, of the new day (GameServer.Time.cs).
// A role leaves the game at ROLE_LIST, at a new LOGIN and when its connection closes (not when the server itself stops); its friends,
// its team and, for a king, everyone in the game are told (GameServer.InGame.cs).
// A role's fight value (PlayerInfo and every list that shows it) is its star souls' and souls'
// parts by the misc row fight_value_config, as the client's ClientStars and MainPlayer's
// GetTotalSoulFightValue compute them (a subsoul at its deploy's PropAddRate percent, else 5), and
// the stand-in's choices where no table holds a rule: 100 a level for the role itself; the horse
// (whose part every role would get alike from its first horse) and the worn equipment add none.
// Its maximum HP is the stand-in's choice too: 200 and 50 a level.
// The in-game requests (CHAT, QUEST, ITEM_MAIN) are answered in GameServer.InGame.cs and its parts.
// Any other type is logged and dropped; the connection stays open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServerStandIn
{
    public class ServerSettings
    {
        public const string PortSetting = "GAME_SERVER_PORT";
        public const string DataSetting = "GAME_SERVER_DATA";
        /// <summary>The port of the local server in res/server/ServerList.txt.</summary>
        public const int DefaultPort = 7000;

        /// <summary>0: any free port.</summary>
        public int Port = DefaultPort;
        /// <summary>Null: accounts and roles in memory only.</summary>
        public string DataFolder;

        public static ServerSettings FromEnvironment()
        {
            ServerSettings settings = new ServerSettings();
            string port = Environment.GetEnvironmentVariable(PortSetting);
            if (!string.IsNullOrEmpty(port))
                settings.Port = int.Parse(port);
            string data = Environment.GetEnvironmentVariable(DataSetting);
            if (!string.IsNullOrEmpty(data))
                settings.DataFolder = data;
            return settings;
        }
    }

    public partial class GameServer : IDisposable
    {
        delegate int BufferFunc(IntPtr obj, IntPtr buf, int size);

        readonly ServerState state_;
        readonly TcpListener listener_;
        readonly List<TcpClient> clients_ = new List<TcpClient>();
        /// <summary>The connections' threads, waited for when the server stops (so no save follows it).</summary>
        readonly List<Thread> serving_ = new List<Thread>();
        Thread acceptThread_;
        volatile bool stopping_;

        public GameServer(ServerSettings settings)
        {
            state_ = new ServerState(settings.DataFolder);
            state_.RoleChanged = SendChangedProperties;
            listener_ = new TcpListener(IPAddress.Loopback, settings.Port);
        }

        /// <summary>The port listened on (known after Start).</summary>
        public int Port
        {
            get { return ((IPEndPoint)listener_.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener_.Start();
            acceptThread_ = new Thread(Accept) { IsBackground = true, Name = "GameServer.Accept" };
            acceptThread_.Start();
            StartDayTimer();
        }

        public void Dispose()
        {
            stopping_ = true;
            listener_.Stop();
            StopTime();
            if (acceptThread_ != null)
                acceptThread_.Join();
            Thread[] serving;
            lock (clients_)
            {
                foreach (TcpClient client in clients_)
                    client.Close();
                clients_.Clear();
                serving = serving_.ToArray();
            }
            foreach (Thread thread in serving)
                thread.Join();
        }

        static void Log(string text)
        {
            Console.WriteLine("GameServer: " + text);
        }

        void Accept()
        {
            while (!stopping_)
            {
                TcpClient client;
                try
                {
                    client = listener_.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread thread = new Thread(() => Serve(client)) { IsBackground = true, Name = "GameServer.Client" };
                lock (clients_)
                {
                    clients_.Add(client);
                    serving_.Add(thread);
                }
                thread.Start();
            }
        }

        /// <summary>What the server knows of one connection.</summary>
        class Session
        {
            public NetworkStream Stream;
            public string Account;
            public int InGameSn;
        }

        void Serve(TcpClient client)
        {
            Session session = new Session { Stream = client.GetStream() };
            Log("connection from " + client.Client.RemoteEndPoint);
            try
            {
                byte[] header = new byte[8];
                while (ReadFully(session.Stream, header))
                {
                    int length = (int)ReadUInt32(header, 0);
                    int type = (int)ReadUInt32(header, 4);
                    byte[] payload = new byte[length];
                    if (!ReadFully(session.Stream, payload))
                        break;
                    Handle(session, type, payload);
                }
            }
            catch (Exception e)
            {
                if (!stopping_)
                    Log("connection failed: " + e.Message);
            }
            Log("connection of " + (session.Account ?? "(no account)") + " closed");
            if (!stopping_)
                LeaveGame(session);
            lock (clients_)
            {
                clients_.Remove(client);
                serving_.Remove(Thread.CurrentThread);
            }
            client.Close();
        }

        void Handle(Session session, int type, byte[] payload)
        {
            switch ((Proto.PROTOCAL_TYPE)type)
            {
            case Proto.PROTOCAL_TYPE.LOGIN:
                Read(payload, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, msg => OnLogin(session, msg));
                break;
            case Proto.PROTOCAL_TYPE.ROLE_LIST:
                Read(payload, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, msg => OnRoleListRequest(session));
                break;
            case Proto.PROTOCAL_TYPE.CREATE_ROLE:
                Read(payload, Proto.DBCreatePlayer.Create, Proto.DBCreatePlayer.Free, Proto.DBCreatePlayer.Parse, msg => OnCreateRole(session, msg));
                break;
            case Proto.PROTOCAL_TYPE.REMOVE_ROLE:
                Read(payload, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, msg => OnRemoveRole(session, msg));
                break;
            case Proto.PROTOCAL_TYPE.ENTER_GAME:
                Read(payload, Proto.SN.Create, Proto.SN.Free, Proto.SN.Parse, msg => OnEnterGame(session, msg));
                break;
            default:
                bool handled = false;
                HandleInGame(session, (Proto.PROTOCAL_TYPE)type, payload, ref handled);
                if (!handled)
                    Log("dropped " + (Proto.PROTOCAL_TYPE)type + " (" + payload.Length + " bytes) from " + (session.Account ?? "(no account)"));
                break;
            }
        }

        // The in-game requests: each part of the server answers its own kinds and sets handled.
        partial void HandleInGame(Session session, Proto.PROTOCAL_TYPE type, byte[] payload, ref bool handled);

        void OnLogin(Session session, IntPtr msg)
        {
            string account = Proto.DBPlayerList.get_account(msg);
            string password = Proto.DBPlayerList.tokens_size(msg) > 0 ? Proto.DBPlayerList.get_tokens(msg, 0) : string.Empty;
            if (!state_.Login(account, password))
            {
                Log("login of '" + account + "' refused");
                session.Account = null;
                SendRefusal(session);
                return;
            }
            Log("login of '" + account + "'");
            session.Account = account;
            LeaveGame(session);
            SendRoleList(session);
        }

        void OnRoleListRequest(Session session)
        {
            if (!LoggedIn(session, "ROLE_LIST"))
                return;
            LeaveGame(session);
            SendRoleList(session);
        }

        void OnCreateRole(Session session, IntPtr msg)
        {
            if (!LoggedIn(session, "CREATE_ROLE"))
                return;
            string name = Proto.DBCreatePlayer.get_name(msg);
            int occupation = Proto.PlayerBase.get_occupation(Proto.DBCreatePlayer.get_base_data(msg));
            int result = state_.CreateRole(session.Account, name, occupation);
            Log("create role '" + name + "' (occupation " + occupation + ") for '" + session.Account + "': " + result);
            Send(session, Proto.PROTOCAL_TYPE.CREATE_RESULT, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize,
                m => Proto.SN.set_sn(m, result));
            if (result == ServerState.CreateOk)
                SendRoleList(session);
        }

        void OnRemoveRole(Session session, IntPtr msg)
        {
            if (!LoggedIn(session, "REMOVE_ROLE"))
                return;
            List<int> sns = new List<int>();
            int count = Proto.DBPlayerList.sn_size(msg);
            for (int i = 0; i < count; i++)
                sns.Add(Proto.DBPlayerList.get_sn(msg, i));
            if (sns.RemoveAll(LeadsGroup) > 0)
                Send(session, Proto.PROTOCAL_TYPE.CREATE_RESULT, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, RemoveGroupLeader));
            int removed = state_.RemoveRoles(session.Account, sns);
            Log("removed " + removed + " of " + sns.Count + " roles of '" + session.Account + "'");
            SendRoleList(session);
        }

        void OnEnterGame(Session session, IntPtr msg)
        {
            if (!LoggedIn(session, "ENTER_GAME"))
                return;
            int sn = Proto.SN.get_sn(msg);
            RoleRecord role = state_.EnterGame(session.Account, sn);
            if (role == null)
            {
                Log("'" + session.Account + "' has no role " + sn + "; the role list is sent again");
                SendRoleList(session);
                return;
            }
            Log("'" + role.Name + "' (" + role.Sn + ") enters map " + role.MapId);
            session.InGameSn = role.Sn;
            Send(session, Proto.PROTOCAL_TYPE.MAIN_PLAYER_INFO, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Serialize,
                m => FillPlayerInfo(m, role));
            Send(session, Proto.PROTOCAL_TYPE.MAIN_PLAYER_BASE, Proto.PlayerBase.Create, Proto.PlayerBase.Free, Proto.PlayerBase.Serialize,
                m => FillPlayerBase(m, role));
            // Every part of ExtData is optional; a new role has none of them yet.
            Send(session, Proto.PROTOCAL_TYPE.MAIN_PLAYER_EXT, Proto.ExtData.Create, Proto.ExtData.Free, Proto.ExtData.Serialize,
                m => FillExtData(m, role.Sn));
            EnteredGame(session, role);
        }

        // The in-game part (GameServer.InGame.cs): the role is in the game on this connection.
        partial void EnteredGame(Session session, RoleRecord role);
        // The in-game part: the connection's role has left the game.
        partial void LeftGame(Session session, RoleRecord role);

        /// <summary>The connection's role, if any, leaves the game (the role list, a new login, a closed connection).</summary>
        void LeaveGame(Session session)
        {
            RoleRecord role = session.InGameSn == 0 ? null : state_.FindRole(session.InGameSn);
            session.InGameSn = 0;
            if (role != null)
                LeftGame(session, role);
        }

        // The parts of ExtData the in-game requests change (GameServer.Dungeon.cs).
        partial void FillExtData(IntPtr ext, int sn);

        bool LoggedIn(Session session, string what)
        {
            if (session.Account != null)
                return true;
            Log("dropped " + what + " before login");
            return false;
        }

        /// <summary>The occupation's model (the client's RoleSelectUI names the same ids).</summary>
        static int Apprid(int occupation)
        {
            switch (occupation)
            {
            case 1: return 10006;
            case 2: return 10005;
            default: return 10004;
            }
        }

        static int MaxHp(RoleRecord role)
        {
            return 200 + 50 * role.Level;
        }

        static readonly FightValueParamConfig fightValues_ = ConfigRows.Misc<FightValueParamConfig>("fight_value_config") ?? new FightValueParamConfig();
        static readonly SoulManager fightSouls_ = ConfigRows.Table<SoulManager, SoulReference>();
        static readonly SoulDeployManager fightDeploys_ = ConfigRows.Table<SoulDeployManager, SoulDeployReference>();

        /// <summary>The factor of a fight_value_config list at index (0 past its end, as the client reads it).</summary>
        static int FightFactor(int[] list, int index)
        {
            return list != null && index >= 0 && index < list.Length ? list[index] : 0;
        }

        /// <summary>The role's fight value after its parts changed (SYNC_EVENT Property FIGHT_VALUE).</summary>
        void SendFightValue(Session session, int sn)
        {
            SendProperty(session, sn, PropertyType.FIGHT_VALUE, state_.ChangeRole(sn, role => FightValue(role)));
        }

        static int FightValue(RoleRecord role)
        {
            int value = 100 * role.Level;
            int[][] stars = { fightValues_.star_tanlang, fightValues_.star_pojun, fightValues_.star_jidu, fightValues_.star_qisha, fightValues_.star_luohou };
            foreach (KeyValuePair<int, int> star in role.Stars)
                value += 200 * FightFactor(star.Key >= 0 && star.Key < stars.Length ? stars[star.Key] : null, star.Value);
            foreach (SoulRecord soul in role.Souls)
            {
                SoulReference row = fightSouls_.GetReference(soul.RefId);
                int rate = 100;
                if (soul.Index != 0)
                {
                    rate = 5;
                    DeployRecord deploy = role.Deploys.Find(d => d.Pos == soul.BindDeploy);
                    if (deploy != null)
                        fightDeploys_.ForEach(r => { if (r.DeployPos == deploy.Pos && r.Level == deploy.Level) rate = r.PropAddRate; });
                }
                if (row != null)
                    value += (int)(48L * FightFactor(fightValues_.soul_level, (soul.Level - 1) * 5 + soul.Step + 1) * FightFactor(fightValues_.soul_quality, row.Star) / 10000 * rate / 100);
            }
            return value;
        }

        static void FillPlayerInfo(IntPtr m, RoleRecord role)
        {
            Proto.PlayerInfo.set_sn(m, role.Sn);
            Proto.PlayerInfo.set_name(m, role.Name);
            FillSouls(m, role);
            FillHorse(m, role);
            Proto.PlayerInfo.set_apprid(m, Apprid(role.Occupation));
            Proto.PlayerInfo.set_occupation(m, role.Occupation);
            Proto.PlayerInfo.set_level(m, role.Level);
            Proto.PlayerInfo.set_camp(m, role.Camp);
            Proto.PlayerInfo.set_maxhp(m, MaxHp(role));
            Proto.PlayerInfo.set_hp(m, MaxHp(role));
            Proto.PlayerInfo.set_exp(m, role.Exp);
            Proto.PlayerInfo.set_fightvalue(m, FightValue(role));
            FillWorn(m, role);
            Proto.PlayerInfo.set_vip_level(m, role.VipLevel);
        }

        // Bag and storehouse sizes of a new role (bought slots: GameServer.Bag.cs).
        const int BagSize = 30;
        const int StorehouseSize = 30;

        void FillPlayerBase(IntPtr m, RoleRecord role)
        {
            Proto.PlayerBase.set_occupation(m, role.Occupation);
            Proto.PlayerBase.set_level(m, role.Level);
            Proto.PlayerBase.set_camp(m, role.Camp);
            Proto.PlayerBase.set_money(m, role.Money);
            Proto.PlayerBase.set_skillpoint(m, SkillPoints(role));
            Proto.PlayerBase.set_hp(m, MaxHp(role));
            Proto.PlayerBase.set_cur_map_sn(m, role.MapId);
            Proto.PlayerBase.set_x(m, role.X);
            Proto.PlayerBase.set_y(m, role.Y);
            Proto.PlayerBase.set_bag_size(m, BagSizeOf(role));
            Proto.PlayerBase.set_storehouse_size(m, StorehouseSizeOf(role));
            Proto.PlayerBase.set_fight_value(m, FightValue(role));
            Proto.PlayerBase.set_last_login_time(m, role.SaveTime);
            Proto.PlayerBase.set_military_orders(m, MilitaryOrdersOf(role));
            FillEmperor(m, role);
            FillWelfareBase(m, role);
            FillOffice(m, role);
        }

        // The emperor task's part of PlayerBase (GameServer.Quest.cs).
        static partial void FillEmperor(IntPtr playerBase, RoleRecord role);

        void SendRoleList(Session session)
        {
            List<RoleRecord> roles = state_.GetRoles(session.Account);
            Send(session, Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m =>
            {
                Proto.DBPlayerList.set_account(m, session.Account);
                Proto.DBPlayerList.set_time(m, ServerState.Now());
                foreach (RoleRecord role in roles)
                {
                    Proto.DBPlayerList.add_sn(m, role.Sn);
                    Proto.DBPlayerList.add_name(m, role.Name);
                    IntPtr data = Proto.DBPlayerList.add_base_data(m);
                    Proto.PlayerBase.set_occupation(data, role.Occupation);
                    Proto.PlayerBase.set_level(data, role.Level);
                    Proto.PlayerBase.set_camp(data, role.Camp);
                    // The equipment shown on the role list: none is kept here.
                    Proto.DBPlayerList.add_equip(m);
                    Proto.DBPlayerList.add_active(m, 1);
                    Proto.DBPlayerList.add_savetime(m, role.SaveTime);
                }
            });
            Log("role list of '" + session.Account + "': " + roles.Count + " roles");
        }

        /// <summary>A refused login: a role list without account.</summary>
        void SendRefusal(Session session)
        {
            Send(session, Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize,
                m => Proto.DBPlayerList.set_time(m, ServerState.Now()));
        }

        static void Read(byte[] payload, Func<IntPtr> create, Action<IntPtr> free, BufferFunc parse, Action<IntPtr> use)
        {
            IntPtr msg = create();
            IntPtr buf = Marshal.AllocHGlobal(Math.Max(payload.Length, 1));
            try
            {
                Marshal.Copy(payload, 0, buf, payload.Length);
                if (parse(msg, buf, payload.Length) != 1)
                {
                    Log("dropped a payload that does not parse");
                    return;
                }
                use(msg);
            }
            finally
            {
                Marshal.FreeHGlobal(buf);
                free(msg);
            }
        }

        static void Send(Session session, Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free, BufferFunc serialize, Action<IntPtr> fill)
        {
            IntPtr msg = create();
            try
            {
                fill(msg);
                int size = -serialize(msg, IntPtr.Zero, 0);
                byte[] frame = new byte[8 + size];
                if (size > 0)
                {
                    IntPtr buf = Marshal.AllocHGlobal(size);
                    try
                    {
                        serialize(msg, buf, size);
                        Marshal.Copy(buf, frame, 8, size);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buf);
                    }
                }
                WriteUInt32(frame, 0, (uint)size);
                WriteUInt32(frame, 4, (uint)type);
                lock (session)
                    session.Stream.Write(frame, 0, frame.Length);
            }
            finally
            {
                free(msg);
            }
        }

        static bool ReadFully(Stream stream, byte[] buf)
        {
            int done = 0;
            while (done < buf.Length)
            {
                int n = stream.Read(buf, done, buf.Length - done);
                if (n <= 0)
                    return false;
                done += n;
            }
            return true;
        }

        static void WriteUInt32(byte[] buf, int at, uint v)
        {
            buf[at] = (byte)v;
            buf[at + 1] = (byte)(v >> 8);
            buf[at + 2] = (byte)(v >> 16);
            buf[at + 3] = (byte)(v >> 24);
        }

        static uint ReadUInt32(byte[] buf, int at)
        {
            return (uint)(buf[at] | buf[at + 1] << 8 | buf[at + 2] << 16 | buf[at + 3] << 24);
        }
    }
}
