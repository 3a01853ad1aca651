// Stand-in for the Unity engine (UnityEngine.WWW): a real download on a background task.
// http(s):// is fetched with HttpClient (GET, or POST when data is given); file:// (or a plain file
// path) is read from disk. isDone, progress, error, text and bytes report it; assetBundle wraps the
// downloaded bytes in the AssetBundle stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        volatile bool m_IsDone;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_AssetBundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            Task.Run(() => Fetch(url, postData, headers));
        }

        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                string file = FilePath(url);
                if (file != null)
                {
                    if (File.Exists(file)) m_Bytes = File.ReadAllBytes(file);
                    else m_Error = "Couldn't open file " + file;
                }
                else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                    if (postData != null)
                    {
                        req.Content = new ByteArrayContent(postData);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                req.Content.Headers.Remove(h.Key);
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage resp = await s_Http.SendAsync(req).ConfigureAwait(false))
                    {
                        m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                else
                {
                    m_Error = "<url> malformed: " + url;
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            if (m_Bytes == null) m_Bytes = new byte[0];
            m_IsDone = true;
        }

        // the local path of a file:// address (or of a plain path); null for other schemes
        static string FilePath(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string rest = Uri.UnescapeDataString(url.Substring(5)).Replace('\\', '/').TrimStart('/');
                if (rest.Length >= 2 && rest[1] == ':') return rest;   // a drive letter
                return "/" + rest;
            }
            if (url.Contains("://")) return null;
            return url;
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_IsDone; } }
        /// <summary>
        /// Jumps from 0 to 1 when the download ends, unlike Unity's WWW, which reports the fraction
        /// downloaded as it goes.
        /// </summary>
        public float progress { get { return m_IsDone ? 1f : 0f; } }
        public string error { get { return m_IsDone ? m_Error : null; } }
        public byte[] bytes { get { return m_IsDone ? m_Bytes : new byte[0]; } }
        public string text { get { return m_IsDone ? Encoding.UTF8.GetString(m_Bytes) : ""; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_IsDone || m_Error != null) return null;
                if ((object)m_AssetBundle == null) m_AssetBundle = new AssetBundle(m_Url, m_Bytes);
                return m_AssetBundle;
            }
        }

        /// <summary>
        /// Does nothing, unlike Unity's WWW, whose Dispose aborts a download still running; here
        /// the background task always runs to the end.
        /// </summary>
        public void Dispose() { }
    }

}
