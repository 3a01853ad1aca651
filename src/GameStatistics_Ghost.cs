/*
 * Statistics reporter that sends a single event, login, as an HTTP GET whose query string carries
 * the server id, area and the player's original account. Loggedin fills the parameters in its
 * constructor, and Sender turns them into the URL, starts an asynchronous read and only logs the
 * outcome.
 */
using System;
using LitJson;
using UnityEngine;
using System.Net;
using System.Text;

class GameStatistics_Ghost : GameStatisticsPlatform
{
    public override void OnLoginSuccess()
    {
        // Built after login, so MainPlayer.Instance must already exist when the constructor reads
        // the account.
        Loggedin login = new Loggedin();
        login.Send();
    }

    /**
	 * 上传登陆统计信息
	 */
    private class Loggedin: Sender
    {
        public Loggedin()
        {
            url_root = "http://login-stats.example/login";
            AddUrlParam("actionname", "login");

            AddUrlParam("ip", "127.0.0.1");
            AddUrlParam("client_id", "YOUR_CLIENT_ID");
            AddUrlParam("client_secret", "YOUR_CLIENT_SECRET");

            AddUrlParam("game_resion", Global.server_id.ToString());
            AddUrlParam("area", GetArea());
            AddUrlParam("passport", MainPlayer.Instance.GetOriginalAccount());
        }

        /// <summary>
        /// GetJavaClass can return null, in which case the "unknown" default is kept.
        /// </summary>
        public string GetArea()
        {
            string value = "unknown";
            var contentClass = GamePL.GetJavaClass("com.gartara.util.Content");
            if (contentClass != null)
                value = contentClass.CallStatic<string>("getCountry");
            return value;
        }
    }
    private class Sender
    {
        protected string url_root;
        /// <summary>
        /// Accumulates name=value pairs; paramCount only decides whether a '&amp;' separator is
        /// needed.
        /// </summary>
        StringBuilder url_param = new StringBuilder();
        int paramCount = 0;

        public Sender()
        {
        }

        /// <summary>
        /// Requests url_root + "?" + the pairs. A WebException thrown while starting the request is
        /// logged, while errors from the request itself arrive in UploadCompleted.
        /// </summary>
        public void Send()
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.ContentEncoding, "utf-8");
                client.Headers.Add(HttpRequestHeader.KeepAlive, "False");
                client.Headers.Add(HttpRequestHeader.ContentType, "application/x-www-form-urlencoded;charset=utf-8");
                client.Headers["User-Agent"] =
                    "Mozilla/4.0 (Compatible; Windows NT 5.1; MSIE 6.0) " +
                    "(compatible; MSIE 6.0; Windows NT 5.1; " +
                    ".NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                client.OpenReadCompleted += new OpenReadCompletedEventHandler(UploadCompleted);
                try
                {
                    client.OpenReadAsync(new Uri(url_root + "?" + url_param.ToString()));
                }
                catch (WebException we)
                {
                    Debug.Log(string.Format("ProcessSend POST exception: {0}", we.ToString()));
                }
            }
        }

        public void UploadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // Only logs: failures and empty results are not reported back to the game, and a good
            // response body is not read.
            if (e.Error != null && !string.IsNullOrEmpty(e.Error.Message))
            {
                Debug.Log(string.Format("HTTP返回数据有误, 异常：{0}", e.Error.Message));
                return;
            }
            Debug.Log("GameStatistics_Ghost HTTP get ok");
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

        public void AddUrlParam(string name, string value)
        {
            // Values are appended exactly as given, without escaping; adding a=1 then b=2 builds
            // "a=1&b=2".
            if (paramCount != 0)
            {
                url_param.Append("&").Append(name).Append("=").Append(value);
                paramCount++;
            }
            else
            {
                url_param.Append(name).Append("=").Append(value);
                paramCount++;
            }
        }
    }
}
