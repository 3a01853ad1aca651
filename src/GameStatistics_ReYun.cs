/*
 * Statistics reporter that posts JSON events for install, startup, login and a heartbeat sent at
 * most once per 300 seconds. Each event is a nested Sender subclass whose constructor fills in the
 * device id, ad id and, where present, server, level and account. Sender.Send serializes the
 * object itself, so the event's public fields become the request body, and failures are only
 * logged.
 */
using System;
using System.Net;
using LitJson;
using UnityEngine;

class GameStatistics_ReYun : GameStatisticsPlatform
{
    private const string appId = "YOUR_REYUN_APP_ID";
    /// <summary>
    /// Time.time in whole seconds after which the next heartbeat may go out; it starts at 0, so the
    /// first heartbeat is due at once.
    /// </summary>
    private uint nextBeatTime;

    public override void OnFirstOpen()
    {
        Install install = new Install();
        install.Send();
    }

    public override void OnStart()
    {
        Start start = new Start();
        start.Send();
    }

    public override void OnLoginSuccess()
    {
        Loggedin login = new Loggedin();
        login.Send();
    }

    public override void OnHeartBeat()
    {
        OnHeartBeatFiveMinute();
    }

    private void OnHeartBeatFiveMinute()
    {
        if (Time.time > nextBeatTime)
        {
            // At Time.time 12.7 the next beat is set to 12 + 300 = 312. The timer advances even
            // when no player or account exists and nothing is sent.
            nextBeatTime = (uint)Time.time + 300;
            if (MainPlayer.Instance != null && MainPlayer.Instance.Account != null)
            {
                HeartBeat beat = new HeartBeat();
                beat.Send();
            }
        }
    }

    private class Install : Sender
    {
        /// <summary>
        /// The public fields are the JSON keys, so renaming appid or the context fields changes the
        /// payload.
        /// </summary>
        public string appid = appId;
        public Context context = new Context();

        public Install()
        {
            url_root = "http://log.reyun.com/receive/rest/install";
            // GetIMEI and GetAdId run each time an event is constructed, and GetIMEI throws if its
            // Java calls fail.
            context.deviceid = GamePL.GetIMEI();
            context.channelid = GamePL.GetAdId();
        }

        public class Context
        {
            public string deviceid;
            public string channelid;
        }
    }

    private class Start : Sender
    {
        public string appid = appId;
        public Context context = new Context();

        public Start()
        {
            url_root = "http://log.reyun.com/receive/rest/startup";
            context.deviceid = GamePL.GetIMEI();
            context.channelid = GamePL.GetAdId();
        }

        public class Context
        {
            public string deviceid;
            public string channelid;
        }
    }

    private class Loggedin : Sender
    {
        public string who;
        public string appid = appId;
        public Context context = new Context();

        public Loggedin()
        {
            url_root = "http://log.reyun.com/receive/rest/loggedin";
            // Reads MainPlayer.Instance without a check, so login reporting needs the main player
            // loaded.
            who = MainPlayer.Instance.GetOriginalAccount();
            context.deviceid = GamePL.GetIMEI();
            context.serverid = Global.server_id.ToString();
            context.channelid = GamePL.GetAdId();
            context.level = MainPlayer.Instance.Level.ToString();
        }

        public class Context
        {
            public string deviceid;
            public string serverid;
            public string channelid;
            public string level;
        }
    }

    private class HeartBeat : Sender
    {
        public string who;
        public string appid = appId;
        public Context context = new Context();

        public HeartBeat()
        {
            url_root = "http://log.reyun.com/receive/rest/heartbeat";
            context.deviceid = GamePL.GetIMEI();
            who = MainPlayer.Instance.GetOriginalAccount();
            context.serverid = Global.server_id.ToString();
            context.channelid = GamePL.GetAdId();
            context.level = MainPlayer.Instance != null ? MainPlayer.Instance.Level.ToString() : "unknown";
        }

        public class Context
        {
            public string deviceid;
            public string serverid;
            public string channelid;
            public string level;
        }
    }

    /// <summary>
    /// Shape of the install marker file that GamePL.CheckDeviceFirstOpen writes; it is public so
    /// GamePL can use it.
    /// </summary>
    public class InstallFormat
    {
        public string package;
        public string time;
    }

    private class Sender
    {
        /// <summary>
        /// Protected, so it stays out of the serialized body; only the event's public members are
        /// sent.
        /// </summary>
        protected string url_root;

        public void Send()
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.ContentEncoding, "utf-8");
                client.Headers.Add(HttpRequestHeader.KeepAlive, "False");
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                client.Headers["User-Agent"] =
                    "Mozilla/4.0 (Compatible; Windows NT 5.1; MSIE 6.0) " +
                    "(compatible; MSIE 6.0; Windows NT 5.1; " +
                    ".NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                client.UploadStringCompleted += new UploadStringCompletedEventHandler(UploadCompleted);
                try
                {
                    // Serialization happens inside the try, but only WebException is caught; the
                    // body is posted asynchronously, and its outcome goes to UploadCompleted.
                    string json = JsonMapper.ToJson(this, false);
                    client.UploadStringAsync(new Uri(url_root), "POST", json);
                }
                catch (WebException we)
                {
                    Debug.Log(string.Format("ProcessSend POST exception: {0}", we.ToString()));
                }
            }
        }

        public void UploadCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            // Only logs errors, null results and cancellation; nothing is reported back to the
            // game.
            if (e.Error != null && !string.IsNullOrEmpty(e.Error.Message))
            {
                Debug.Log(string.Format("HTTP返回数据有误, 异常：{0}", e.Error.Message));
                return;
            }
            if (e.Result == null)
            {
                Debug.Log("HTTP返回数据有误, Result为空");
                return;
            }
            if (e.Cancelled)
            {
                Debug.Log(string.Format("HTTP返回数据有误, Cancelled : {0}", e.Result));
                return;
            }
        }
    }
}
