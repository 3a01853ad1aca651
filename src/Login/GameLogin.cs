using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

/// <summary>
/// The login on the game socket, the account's roles, and entering the game. Messages
/// (NetworkManager frames; the Proto message of each type in brackets):
///   LOGIN [DBPlayerList: account, tokens]          answered by ROLE_LIST
///   ROLE_LIST [DBPlayerList: account]              asks for the list again; answered by ROLE_LIST
///   CREATE_ROLE [DBCreatePlayer: account, name, base_data.occupation]
///                                                  answered by CREATE_RESULT [SN: the result] and,
///                                                  when it is 0, a fresh ROLE_LIST
///   REMOVE_ROLE [DBPlayerList: account, sn]        answered by ROLE_LIST (or CREATE_RESULT 5)
///   ENTER_GAME [SN: the role's sn]                 answered by MAIN_PLAYER_INFO [PlayerInfo],
///                                                  MAIN_PLAYER_BASE [PlayerBase], MAIN_PLAYER_EXT [ExtData]
/// The server's ROLE_LIST is {account, sn[], name[], base_data[] (PlayerBase), equip[] (ItemArray),
/// savetime[], time: the server's time, which sets XYTime}; one without account refuses the login.
/// Create results, as RoleSelectUI reads them: 0 ok (the channel is told of the new role), 1 failed,
/// 3 duplicate name, 4 bad name, 5 group leader, 6 too many roles.
/// The scene switches and the making of the main player are in GameLogin.Scenes.cs and
/// GameLogin.EnterGame.cs; a call to one of them that is not there does nothing.
/// </summary>
public static partial class GameLogin
{
    /// <summary>
    /// Setting: the port of the game server on this machine. When set, it is used for a server
    /// of the list at a loopback address, whatever port the list names.
    /// </summary>
    public const string ServerPortSetting = "GAME_SERVER_PORT";

    /// <summary>True until the Login scene has opened the sign-in once.</summary>
    public static bool FiretLogin = true;

    /// <summary>The saved logins (Login.txt): read by the Login scene, written at the role list.</summary>
    public static LoginList Loginlist_;
    public static bool RecordPassword;
    public static int SeverRegion;
    public static string SeverName = string.Empty;

    public static string Account { get; private set; }
    public static string Password { get; private set; }

    /// <summary>Each role list from the server (after login, create and remove).</summary>
    public static event Action<LoginRole[]> RoleList;

    /// <summary>The result of a create (or remove) request.</summary>
    public static event Action<int> CreateResult;

    enum State
    {
        Offline,
        LoggingIn,      // LOGIN sent, waiting for the first role list
        RoleSelect,     // the role list is up
        Entering,       // ENTER_GAME sent, waiting for the player's data
        InGame,
        Returning,      // back from the game, waiting for the role list
    }

    static State state_ = State.Offline;
    static LoginRole[] roles_ = new LoginRole[0];
    // The role asked for by the last create, told to the channel when it is made.
    static string createName_;
    static int createOccupation_;

    // Copies of the enter-game messages until all three have come.
    static IntPtr playerInfo_ = IntPtr.Zero;
    static IntPtr playerBase_ = IntPtr.Zero;
    static IntPtr extData_ = IntPtr.Zero;

    static GameLogin()
    {
        Account = string.Empty;
        Password = string.Empty;
    }

    /// <summary>
    /// Connects to the chosen server and sends the login. False when the account is empty or the
    /// server cannot be reached; the role list then follows from the server.
    /// </summary>
    public static bool LoginToServer(string ip, ushort port, string account, string password)
    {
        if (string.IsNullOrEmpty(account))
        {
            LoginFailed(ErrorCodes.SIGN_HERE_INPUT_ACCOUNT);
            return false;
        }
        int serverPort = ServerPort(ip, port);

        ClearEnterGame();
        LeaveGame();
        Account = account;
        Password = password ?? string.Empty;
        roles_ = new LoginRole[0];
        RegisterHandlers();

        LoginStrategy strategy = null;
        ChannelLoginStrategy(ip, (ushort)serverPort, Account, Password, ref strategy);
        if (strategy == null)
            strategy = new LoginStrategy(ip, (ushort)serverPort, Account, Password);
        state_ = State.LoggingIn;
        if (!strategy.Login())
        {
            state_ = State.Offline;
            LoginFailed(ErrorCodes.SIGN_SERVER_CONNECT_FAILED);
            return false;
        }
        return true;
    }

    /// <summary>The port of the setting for a server on this machine, else the list's.</summary>
    static int ServerPort(string ip, int port)
    {
        string setting = Environment.GetEnvironmentVariable(ServerPortSetting);
        int value;
        if (string.IsNullOrEmpty(setting) || !int.TryParse(setting, out value))
            return port;
        IPAddress address;
        bool loopback = ip == "localhost" || (IPAddress.TryParse(ip, out address) && IPAddress.IsLoopback(address));
        return loopback ? value : port;
    }

    /// <summary>The roles of the last list, in the server's order.</summary>
    public static LoginRole[] GetRoles()
    {
        return roles_;
    }

    /// <summary>Asks for a new role. False when there is no connection.</summary>
    public static bool CreateRole(string name, int occupation)
    {
        if (!NetworkManager.IsConnected)
            return false;
        IntPtr msg = Proto.DBCreatePlayer.Create();
        try
        {
            Proto.DBCreatePlayer.set_account(msg, Account);
            Proto.DBCreatePlayer.set_name(msg, name ?? string.Empty);
            Proto.PlayerBase.set_occupation(Proto.DBCreatePlayer.get_base_data(msg), occupation);
            NetworkManager.Send(Proto.PROTOCAL_TYPE.CREATE_ROLE, msg);
            createName_ = name;
            createOccupation_ = occupation;
        }
        finally
        {
            Proto.DBCreatePlayer.Free(msg);
        }
        return true;
    }

    /// <summary>Asks to delete the roles with these sns; the new list follows.</summary>
    public static void SendRemoveRole(List<int> sns)
    {
        IntPtr msg = Proto.DBPlayerList.Create();
        try
        {
            Proto.DBPlayerList.set_account(msg, Account);
            for (int i = 0; i < sns.Count; i++)
                Proto.DBPlayerList.add_sn(msg, sns[i]);
            NetworkManager.Send(Proto.PROTOCAL_TYPE.REMOVE_ROLE, msg);
        }
        finally
        {
            Proto.DBPlayerList.Free(msg);
        }
    }

    /// <summary>
    /// Enters the game with the role at roleIndex of the list. False when there is no such role,
    /// no connection, or an enter is already under way.
    /// </summary>
    public static bool StartGame(int roleIndex)
    {
        if (roleIndex < 0 || roleIndex >= roles_.Length || !NetworkManager.IsConnected || state_ == State.Entering)
            return false;
        ClearEnterGame();
        IntPtr msg = Proto.SN.Create();
        try
        {
            Proto.SN.set_sn(msg, roles_[roleIndex].Sn);
            NetworkManager.Send(Proto.PROTOCAL_TYPE.ENTER_GAME, msg);
        }
        finally
        {
            Proto.SN.Free(msg);
        }
        state_ = State.Entering;
        return true;
    }

    /// <summary>
    /// From the game back to the role list: the windows are destroyed, then the main player is
    /// dropped and the list asked for again; the RoleSelection scene opens when it comes.
    /// </summary>
    public static void ReturnToRoleSelect()
    {
        UIManager.DestroyAllWnd();
        LeaveGame();
        if (!NetworkManager.IsConnected)
        {
            state_ = State.Offline;
            ConnectionLost();
            return;
        }
        state_ = State.Returning;
        IntPtr msg = Proto.DBPlayerList.Create();
        try
        {
            Proto.DBPlayerList.set_account(msg, Account);
            NetworkManager.Send(Proto.PROTOCAL_TYPE.ROLE_LIST, msg);
        }
        finally
        {
            Proto.DBPlayerList.Free(msg);
        }
    }

    static void RegisterHandlers()
    {
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.ROLE_LIST, OnRoleList);
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.CREATE_RESULT, OnCreateResult);
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_INFO, OnPlayerInfo);
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_BASE, OnPlayerBase);
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_EXT, OnExtData);
    }

    static void OnRoleList(IntPtr ptr)
    {
        if (Proto.DBPlayerList.has_time(ptr))
            XYTime.OnServerNotifyTime(Proto.DBPlayerList.get_time(ptr));
        if (!Proto.DBPlayerList.has_account(ptr))
        {
            Debug.Log("GameLogin: login of " + Account + " refused");
            state_ = State.Offline;
            NetworkManager.Disconnect();
            LoginFailed(ErrorCodes.SIGN_ACCOUNT_OR_PAWD_ERROR);
            return;
        }

        int count = Proto.DBPlayerList.sn_size(ptr);
        LoginRole[] roles = new LoginRole[count];
        for (int i = 0; i < count; i++)
        {
            LoginRole role = new LoginRole();
            role.Sn = Proto.DBPlayerList.get_sn(ptr, i);
            if (i < Proto.DBPlayerList.name_size(ptr))
                role.Name = Proto.DBPlayerList.get_name(ptr, i);
            if (i < Proto.DBPlayerList.base_data_size(ptr))
            {
                IntPtr data = Proto.DBPlayerList.get_base_data(ptr, i);
                role.Occupation = Proto.PlayerBase.get_occupation(data);
                role.Level = Proto.PlayerBase.get_level(data);
                role.Camp = Proto.PlayerBase.get_camp(data);
            }
            role.Apprid = role.GetDefaultAppid();
            if (i < Proto.DBPlayerList.equip_size(ptr))
                ClientItem.ReadItemArray(Proto.DBPlayerList.get_equip(ptr, i), role.Equip, null);
            if (i < Proto.DBPlayerList.savetime_size(ptr))
                role.saveTime = Proto.DBPlayerList.get_savetime(ptr, i);
            roles[i] = role;
        }
        roles_ = roles;

        State was = state_;
        state_ = State.RoleSelect;
        if (was == State.LoggingIn || was == State.Returning)
            LoadRoleSelection();
        if (RoleList != null)
            RoleList(roles_);
    }

    static void OnCreateResult(IntPtr ptr)
    {
        int result = Proto.SN.get_sn(ptr);
        if (result == 0)
            GamePL.StatisticsCreateAndStartGame(createName_, createOccupation_);
        if (CreateResult != null)
            CreateResult(result);
    }

    static void OnPlayerInfo(IntPtr ptr)
    {
        KeepEnterGame(ref playerInfo_, ptr, Proto.PlayerInfo.Create, Proto.PlayerInfo.CopyFrom);
    }

    static void OnPlayerBase(IntPtr ptr)
    {
        KeepEnterGame(ref playerBase_, ptr, Proto.PlayerBase.Create, Proto.PlayerBase.CopyFrom);
    }

    static void OnExtData(IntPtr ptr)
    {
        KeepEnterGame(ref extData_, ptr, Proto.ExtData.Create, Proto.ExtData.CopyFrom);
    }

    /// <summary>
    /// Keeps a copy of one enter-game message (the handle given to a handler is freed after it);
    /// once the three have come, the game is entered with them.
    /// </summary>
    static void KeepEnterGame(ref IntPtr kept, IntPtr ptr, Func<IntPtr> create, Action<IntPtr, IntPtr> copy)
    {
        if (state_ != State.Entering)
        {
            Debug.LogWarning("GameLogin: enter-game data while not entering the game");
            return;
        }
        if (kept == IntPtr.Zero)
            kept = create();
        copy(kept, ptr);
        if (playerInfo_ == IntPtr.Zero || playerBase_ == IntPtr.Zero || extData_ == IntPtr.Zero)
            return;

        state_ = State.InGame;
        try
        {
            EnterGame(playerInfo_, playerBase_, extData_);
        }
        finally
        {
            ClearEnterGame();
        }
    }

    static void ClearEnterGame()
    {
        if (playerInfo_ != IntPtr.Zero)
            Proto.PlayerInfo.Free(playerInfo_);
        if (playerBase_ != IntPtr.Zero)
            Proto.PlayerBase.Free(playerBase_);
        if (extData_ != IntPtr.Zero)
            Proto.ExtData.Free(extData_);
        playerInfo_ = playerBase_ = extData_ = IntPtr.Zero;
    }

    // GameLogin.EnterGame.cs: the main player is made from the three messages and its map loaded.
    static partial void EnterGame(IntPtr playerInfo, IntPtr playerBase, IntPtr extData);
    // GameLogin.EnterGame.cs: the main player is dropped.
    static partial void LeaveGame();
    // GameLogin.Scenes.cs: the RoleSelection scene is loaded.
    static partial void LoadRoleSelection();
    // GameLogin.Scenes.cs: the game scene is loaded (called by EnterGame).
    static partial void LoadGameLevel();
    // GameLogin.Scenes.cs: without a connection the game goes back to the Login scene.
    static partial void ConnectionLost();
    // GameLogin.Scenes.cs: a failed login is shown (an ErrorCodes text) and the Login scene re-armed.
    static partial void LoginFailed(int errorCode);
    // GameLogin.Channel.cs: the channel platform's login strategy, when one is up.
    static partial void ChannelLoginStrategy(string ip, ushort port, string account, string password, ref LoginStrategy strategy);
}
