/*
 * Static bridge between the game and the channel platform that UnityAVTC.CreateGameAVTCObject
 * returns, plus Android device queries and statistics hooks. OnInit must run first: it creates the
 * platform and stores the setup callback before calling Setup, so a platform that reports back
 * through OnSetupDone from inside Setup still reaches it. Only after that does it check for first
 * launch and start statistics. Nearly every public method forwards to the platform and returns a
 * fallback value when the platform is null. Payments go from RequestOrderId to a server message;
 * OnStartOrder then remembers the order and hands it to the platform, whose results return through
 * OnPaySuccess and OnPayCanceled.
 */
using System;
using LitJson;
using UnityEngine;
using System.IO;

internal static class GamePL
{

    /// <summary>
    /// Receives the statistics events below; each Statistics method skips its report while this is
    /// null.
    /// </summary>
    private static GameStatisticsPlatform StatisticsPlatform;
    
    /// <summary>
    /// Set by OnSetupPlatfrom; while it is null, the forwarding methods return their fallback
    /// values instead.
    /// </summary>
    private static GamePlatform platform = null;

    public delegate void SetupCallback(bool success);

    /// <summary>
    /// Holds the callback between OnInit and the platform's later OnSetupDone call; it is only
    /// assigned when OnInit has a platform.
    /// </summary>
    private static event SetupCallback setup_callback;

    /// <summary>
    /// Returns true when a platform was created and setup has started; the callback then fires
    /// later through OnSetupDone. Returns false after invoking the callback with true right away,
    /// so callers carry on without a channel.
    /// </summary>
    public static bool OnInit(SetupCallback callback)
    {
        OnSetupPlatfrom();
        if (platform != null)
        {
            // Must be stored before Setup, because a platform may call OnSetupDone from inside
            // Setup, as GhostUnity does.
            setup_callback = callback;
            platform.Setup();
            CheckDeviceFirstOpen();
            StatisticsStart();
            return true;
        }
        else
        {
            callback(true);
            return false;
        }
    }

    #region 平台接口
    private static void OnSetupPlatfrom()
    {
        // GetJavaClass yields null when the class cannot be loaded, for example off Android, and
        // then the service start is skipped.
        AndroidJavaObject api = GamePL.GetJavaClass("com.gartara.util.GartaraNotifyService");
        if (api != null)
            api.CallStatic("startService");
        // Whatever this returns becomes the single platform instance; null leaves every forwarding
        // method on its fallback.
        platform = UnityAVTC.CreateGameAVTCObject();
    }
    #endregion

    /// <summary>
    /// Falls back to AccountType.zw when there is no platform; GetPayChannel here and
    /// GamePlatform.GetPayChannel both fall back to this value.
    /// </summary>
    public static AccountType AccountType
    {
        get
        {
            if (platform != null)
            {
                return platform.GetAccountType();
            }
            return AccountType.zw;
        }
    }

    #region 游戏平台接口

    /// <summary>
    /// True only if a login window was requested from a platform.
    /// </summary>
    public static bool OnSetupLogin()
    {
        if (platform != null)
        {
            platform.ShowLoginWindow();
            return true;
        }
        return false;
    }

    public static bool OnLogOut()
    {
        if (platform != null)
        {
            platform.LogOut();
            return true;
        }
        return false;

    }

    /// <summary>
    /// False with no platform; otherwise the platform decides, and the GamePlatform default also
    /// returns false.
    /// </summary>
    public static bool OnExitPage()
    {
        if (platform != null)
        {
            return platform.ExitPage();
        }
        return false;
    }

    /// <summary>
    /// Statistics still end even when there is no platform.
    /// </summary>
    public static void OnExit()
    {
        if (platform != null)
        {
            platform.Exit();
        }
        StatisticsEnd();
    }

    public static void OnLoginVerify(IntPtr dbPlayerListPtr)
    {
    }

    /// <summary>
    /// Reads MainPlayer.Instance directly, so the main player must exist before this is called. It
    /// reports entering the world before the login success event.
    /// </summary>
    public static void OnPlayerLogin()
    {
        if (platform != null)
        {
            platform.PlayerLogin();
        }
        StatisticsGettingGameWorld(MainPlayer.Instance.Name, MainPlayer.Instance.Level, Global.server_id, Global.server_name);
        StatisticsLoginSuccess();
    }
    
    public static void OnPlayerCreate(string name)
    {
        if (platform != null)
        {
            platform.PlayerCreate(name);
        }
    }
    #endregion

    #region 战网支付相关

    /// <summary>
    /// Only the amount goes into the request; the token list that is sent is empty.
    /// </summary>
    public static void RequestOrderId(int amount, string productid)
    {
            SendOrderIdRequest(amount);
    }

    /// <summary>
    /// With no extra arguments paras is an empty array, not null. The using block disposes the
    /// message after Send.
    /// </summary>
    private static void SendOrderIdRequest(int amount, params string[] paras)
    {
        using (MsgPacket.RequestOrder msg = new MsgPacket.RequestOrder())
        {
            msg.SetTokens(paras);
            msg.SetAmount(amount);
            msg.Send();
        }
    }

    public static void PayApplePlatform(int amount, string productid)
    {
    }

	public static void RequestVerification(params string[] receipt)
	{
	    // All receipt parts are set on the verify message as one array before it is sent.
	    using (MsgPacket.RequestOrderVerify msg = new MsgPacket.RequestOrderVerify())
	    {
	        msg.SetReceipt(receipt);
	        msg.Send();
	    }
	}

    public static void OnOrderResult(long order_id, int amount, string product_id, string transaction_id)
    {
    }

    /// <summary>
    /// OnStartOrder remembers the order so OnPayCanceled can name the cancelled order; only the
    /// latest order is kept.
    /// </summary>
    private static long SCurrentPayOrderId;
    private static int SCurrentPayAmount;

    /// <summary>
    /// Whether tokens is null picks the PayAsyn overload: null uses the four-argument form.
    /// </summary>
    public static void OnStartOrder(long order_id, int amount, string[] tokens = null)
    {
        SCurrentPayOrderId = order_id;
        SCurrentPayAmount = amount;
        if (platform != null)
        {
            if (tokens != null)
            {
                // amount / 100 is integer division: 650 gives 6, which is then multiplied by
                // MiscPayConfig.config.RMB_amount and cast to int for the third argument.
                platform.PayAsyn(order_id.ToString(), amount, (int)(amount / 100 * MiscPayConfig.config.RMB_amount), Global.server_id.ToString(), tokens);
            }
            else
            {
                platform.PayAsyn(order_id.ToString(), amount, (int)(amount / 100 * MiscPayConfig.config.RMB_amount), Global.server_id.ToString());
            }
        }
    }

    private static void CancelPayOrder(long orderid, int amount)
    {
    }
    #endregion



    /// <summary>
    /// Without a platform this is the AccountType property's value, zw.
    /// </summary>
    public static AccountType GetPayChannel()
    {
        if (platform != null)
        {
            return platform.GetPayChannel();
        }
        return AccountType;
    }

    /// <summary>
    /// Returns null when there is no platform, so callers must handle a missing strategy.
    /// </summary>
    public static LoginStrategy OnCreateLoginStrategy(string IP, ushort port, string account, string pwd)
    {
        if (platform != null)
        {
            return platform.CreateLoginStrategy(IP, port, account, pwd);
        }
        return null;
    }

    #region callback to avoid frame time-out

    /// <summary>
    /// The platform calls this when setup finishes; it does nothing if OnInit never stored a
    /// callback.
    /// </summary>
    public static void OnSetupDone(bool success)
    {
        if (setup_callback != null)
        {
            setup_callback(success);
        }
    }

    /// <summary>
    /// A cancelled login and a successful logout both lead back to the login screen.
    /// </summary>
    public static void OnCancelLogin()
    {
        GameManager.Instance.ReturnToLogin();
    }

    public static void OnLoginSuccess()
    {
        GameLoginUI.instance_.SeverPress();
    }

    public static void OnLogoutSuccess()
    {
        GameManager.Instance.ReturnToLogin();
    }

    public static void OnPayCanceled()
    {
        // Passes along the order saved by the most recent OnStartOrder.
        CancelPayOrder(SCurrentPayOrderId, SCurrentPayAmount);
    }

    public static void OnPaySuccess()
    {
        GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.RECHARGE_ORDER_SUECCESED), false, 0, 40, 1.5f);
    }

    public static void OnSetAccountSuccess()
    {
    }
    #endregion

    #region 个性化接口
    /// <summary>
    /// Returns an empty string, not null, when there is no platform, whereas GetParamString returns
    /// null.
    /// </summary>
    public static string GetAppKey()
    {
        if (platform != null)
        {
            return platform.GetAppKey();
        }
        return string.Empty;
    }

    /// <summary>
    /// Looks the name up in the platform's parameter collection; gives null for a missing name or
    /// when there is no platform.
    /// </summary>
    public static string GetParamString(string name)
    {
        if (platform != null)
        {
            return platform.GetParamString(name);
        }
        return null;
    }

    #endregion

    #region Android 相关操作
    /// <summary>
    /// Calls a method on the current Unity activity. Unlike GetJavaObject nothing is caught here,
    /// so a failure reaches the caller; the using blocks release both Java handles.
    /// </summary>
    public static void MainActivityCall(string methodName, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(methodName, args);
            }
        }
    }

    /// <summary>
    /// 获取当前对象
    /// </summary>
    /// <returns></returns>
    public static AndroidJavaObject GetJavaObject()
    {
        // Any failure, such as running outside Android, yields null instead of an exception.
        try {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo;
        } catch (Exception e) {
            return null;
        }
    }

    /// <summary>
    /// 获取指定类名的实例
    /// </summary>
    /// <param name="className"></param>
    /// <returns></returns>
    public static AndroidJavaClass GetJavaClass(string className)
    {
        // Returns null when the class cannot be loaded, so callers check for null before calling
        // into it.
        try {
            return new AndroidJavaClass(className);
        } catch (Exception e) {
            return null;
        }
    }

    /// <summary>
    /// 获取Android Manifest 指定key中的值
    /// </summary>
    /// <param name="metaDataName"></param>
    /// <returns></returns>
    public static string GetAndroidMetadata(string metaDataName)
    {
        // Null when the helper class is missing; otherwise whatever its getMetaDataValue returns.
        AndroidJavaClass jc = GetJavaClass("com.gartara.util.Content");
        if (jc == null)
            return null;
        return jc.CallStatic<string>("getMetaDataValue", metaDataName);
    }

    /// <summary>
    /// 获取设备识别码
    /// </summary>
    /// <returns></returns>
    public static string GetIMEI()
    {
        // Falls back from the phone service device id to the helper UUID and finally to the
        // literal "unknown", so the result is never null or empty. There is no catch here, so a
        // failing Java call throws to the caller.
        string androidId = string.Empty;
        AndroidJavaObject jo = GetJavaObject();
        AndroidJavaObject org = jo.Call<AndroidJavaObject>("getSystemService", "phone");
        androidId = org.Call<string>("getDeviceId");
        if (string.IsNullOrEmpty(androidId))
        {
            AndroidJavaClass jc = GetJavaClass("com.gartara.util.Content");
            if (jc != null)
                androidId = jc.CallStatic<string>("_getDeviceUUID");
            Debug.Log("imei uuid: " + androidId);
        }
        Debug.Log("imei : " + androidId);

        if (String.IsNullOrEmpty(androidId))
        {
            androidId = "unknown";
        }
        return androidId;
    }

    public static string GetIMSI()
    {
        // Any failure gives an empty string.
        try {
            AndroidJavaObject jo = GetJavaObject();
            AndroidJavaObject org = jo.Call<AndroidJavaObject>("getSystemService", "phone");
            return org.Call<string>("getSubscriberId");
        } catch (Exception e) {
            return string.Empty;
        }
    }

    public static string GetCarriar()
    {
        try {
            AndroidJavaObject jo = GetJavaObject();
            AndroidJavaObject org = jo.Call<AndroidJavaObject>("getSystemService", "phone");
            string imsi = org.Call<string>("getSubscriberId");
            // Matches fixed five-digit prefixes of the subscriber id to carrier labels; an
            // unmatched prefix, a null id or any exception gives the unknown label.
            if (imsi.StartsWith("46000") || imsi.StartsWith("46002") || imsi.StartsWith("46007"))
            {
                return "中国移动";
            }
            else if (imsi.StartsWith("46001") || imsi.StartsWith("46006"))
            {
                return "中国联通";
            }
            else if (imsi.StartsWith("46003") || imsi.StartsWith("46005"))
            {
                return "中国电信";
            }
            else if (imsi.StartsWith("46020"))
            {
                return "中国铁通";
            }
            else
            {
                return "未知";
            }
        } catch (Exception e) {
            return "未知";
        }
    }

    public static string GetNetwork()
    {
        // Yields WIFI, 2G or 3G; no active network, a disconnected one, another type name or any
        // exception all give "UNKOWN".
        try {
            AndroidJavaObject jo = GetJavaObject();
            AndroidJavaObject ConectObj = jo.Call<AndroidJavaObject>("getSystemService", "connectivity");
            AndroidJavaObject ActiveObject = ConectObj.Call<AndroidJavaObject>("getActiveNetworkInfo");
            if (ActiveObject != null)
            {
                bool IsConected = ActiveObject.Call<bool>("isConnected");
                if (IsConected)
                {
                    string name = ActiveObject.Call<string>("getTypeName");
                    // Upper-casing first makes the comparison independent of the case Android
                    // reports.
                    name = name.ToUpper();
                    if (name.Equals("WIFI"))
                    {
                        return "WIFI";
                    }
                    else if (name.Equals("MOBILE"))
                    {
                        // IsFastMobileNetwork counts LTE as fast as well, so 4G connections are
                        // reported as "3G".
                        if (IsFastMobileNetwork())
                            return "3G";
                        else
                            return "2G";
                    }
                    else
                    {
                        return "UNKOWN";
                    }
                }
            }
            return "UNKOWN";
        } catch (Exception e) {
            return "UNKOWN";
        }
    }

    public static string GetAdId()
    {
        // Empty when there is no platform; otherwise whatever the platform's GetADID returns,
        // which is empty in the GamePlatform default.
        string ADID = string.Empty;
        if (platform != null)
        {
            ADID = platform.GetADID();
            Debug.Log("-----ADID-----" + ADID.ToString());
        }
        return ADID;
    }


    /// <summary>
    /// 判断移动网络是否为快速通道
    /// 2G:	1-GPRS 2-EDGE 4-CDMA 7-1xRTT 11-iDen
    /// 3G:	3-UMTS 5-EVDO_0 6-EVDO_A 8-HSDPA 9-HSUPA 10-HSPA 12-EVDO_B 14-eHRPD 15-HSPA+
    /// 4G:	13-LTE
    /// other: 0-Unknown
    /// </summary>
    /// <returns>TRUE: 4G/3G False: others</returns>
    public static bool IsFastMobileNetwork()
    {
        // Exceptions are not caught here; when called from GetNetwork they fall into its catch and
        // become UNKOWN.
        AndroidJavaObject jo = GetJavaObject();
        AndroidJavaObject org = jo.Call<AndroidJavaObject>("getSystemService", "phone");
        int networkType = org.Call<int>("getNetworkType");
        switch (networkType)
        {
            case 1:  // GPRS 
            case 2:   // EDGE 
            case 4:  // CDMA 
            case 7:  // CDMA, 1xRTT 
            case 11:  // IDEN 
                return false;  // ~ 100-400 kbps 
            case 3:  // UMTS 
            case 5:  // EVDO_0 
            case 6:   // EVDO_A 
            case 8:   // HSDPA 
            case 9:   // HSUPA 
            case 10:  // HSPA 
            case 12:  // EVDO_B 
            case 14:  // eHRPD 
            case 15:  // HSPA+ 
                return true; // ~ 400-7000 kbps
            case 13:  // LTE 
                return true;  // ~ 10+ Mbps 
            case 0:// Unknown
            default:
                return false;
        }
    }
    #endregion


    #region android统计相关代码
    /// <summary>
    /// Device First Launch
    /// </summary>
    public static bool CheckDeviceFirstOpen()
    {
        // The marker file's existence is the only record of first launch: it is written once with
        // the package name and date, and later launches find it and return false. Deleting app
        // data therefore makes the next launch count as the first again.
        string filePath = Application.persistentDataPath + "/install.txt";
        if (!System.IO.File.Exists(filePath))
        {
            StreamWriter sw = File.CreateText(filePath);
            sw.AutoFlush = true;
            JsonWriter jw = new JsonWriter(sw);
            GameStatistics_ReYun.InstallFormat buffer = new GameStatistics_ReYun.InstallFormat();
            buffer.package = "unknown";
            // Overwrites the unknown default with the Android package name.
            buffer.package = GamePL.GetJavaObject().Call<string>("getPackageName");
            // Stores the date only, in yyyy-MM-dd form.
            buffer.time = System.DateTime.Now.ToString("yyyy-MM-dd");
            jw.IndentValue = 2;
            jw.PrettyPrint = true;
            JsonMapper.ToJson(buffer, jw);
            // The file is closed before the statistics call, so the marker stays on disk even if
            // that call fails.
            sw.Close();

            Debug.Log("-------------------------------------SGZS First Install-----------------------------------");

            if(StatisticsPlatform != null)
            {
                StatisticsPlatform.OnFirstOpen();
            }
            return true;
        }
        return false;
    }

    public static void SetStatisticsPlatform()
    {
    }

    public static void StatisticsStart()
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnStart();
        }
    }

    public static void StatisticsEnd()
    {
        // Lets the in-game player record closing the game before statistics end.
        if (MainPlayer.Instance != null && GameManager.isInGame == true)
        	MainPlayer.Instance.OperateCloseGame();
        if (StatisticsPlatform != null)
        {
            StatisticsPlatform.OnEnd();
        }
    }

    public static void StatisticsClickLogin()
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnClickLogin();
        }
    }

    public static void StatisticsLoginSuccess()
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnLoginSuccess();
        }
    }

    public static void StatisticsSelectServer(string serverName)
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnSelectServer(serverName);
        }
    }

    public static void StatisticsCreateRoleUI()
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnCreateRoleUI();
        }
    }

    public static void StatisticsCreateAndStartGame(string roleName, int occupation)
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnCreateAndStartGame(roleName, occupation);
        }
        // The platform is told of the new role even when there is no statistics platform.
        OnPlayerCreate(roleName);
    }

    public static void StatisticsGettingGameWorld(string name, int level, int serverId, string serverName)
    {
        // The player records opening the game only while in game; the statistics report runs
        // either way.
        if (MainPlayer.Instance != null && GameManager.isInGame)
            MainPlayer.Instance.OperateOpenGame();
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnGettingGameWorld(name, level, serverId, serverName);
        }
    }

    public static void StatisticsLevelUp(string name, int level)
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnLevelUp(name, level);
        }
    }

    public static void StatisticsHeartBeat()
    {
        if(StatisticsPlatform != null)
        {
            StatisticsPlatform.OnHeartBeat();
        }
    }
    #endregion
}
