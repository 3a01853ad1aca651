using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// First stage of the start: reads the client's version (the shipped res/version.txt, or the
/// version the last update reached), then from the update server the URL config, the server's
/// version, the server list, the notice and the game terms. Next is UpdatingLoader when the
/// server's version is newer, else GameInitLoader.
/// The update server is the folder or address of the setting GAME_UPDATE_SERVER (default
/// file://{streamingAssetsPath}/res/server); relative addresses in its files are read from it.
/// </summary>
public class CheckSDKVersionLoader : AsyncDataLoader
{
    public const string ServerSetting = "GAME_UPDATE_SERVER";
    public const string ClientVersionPath = "res/version.txt";
    public const string UrlConfigFile = "UrlConfig.txt";
    public const string VersionFile = "version.txt";
    public const string ServerListFile = "ServerList.txt";
    public const string DynamicUrlFile = "DynamicUrl.txt";
    public const string GameTermsFile = "GameTerms.txt";

    private bool done_;
    private string fetched_;
    private string fetch_error_;

    public CheckSDKVersionLoader()
        : base(0, 0.1f)
    {
        total_step = 6;
        done_ = false;
    }

    public static string ServerUrl
    {
        get
        {
            string url = Environment.GetEnvironmentVariable(ServerSetting);
            if (string.IsNullOrEmpty(url))
            {
                url = "file://" + Application.streamingAssetsPath + "/res/server";
            }
            return url.TrimEnd('/');
        }
    }

    /// <summary>
    /// An address of the server's files: absolute ones stay, others are under baseUrl.
    /// </summary>
    public static string Resolve(string baseUrl, string url)
    {
        if (string.IsNullOrEmpty(url) || url.Contains("://"))
        {
            return url;
        }
        return baseUrl.TrimEnd('/') + "/" + url.TrimStart('/');
    }

    /// <summary>
    /// The server's assets are newer when its version is above the client's.
    /// </summary>
    public static bool NeedUpdate(ClientVersion client, ClientVersion server)
    {
        if (server == null || string.IsNullOrEmpty(server.version))
        {
            return false;
        }
        int client_value = (client == null || string.IsNullOrEmpty(client.version)) ? 0 : client.ToValue();
        return server.ToValue() > client_value;
    }

    public override IEnumerator Execute()
    {
        tips = ErrorCodes.GetText(ErrorCodes.COMMON_CHECK_VERSION_TIP);
        yield return null;

        // 1. the client's version
        Global.asset_table.Load();
        AsyncLoadRequest local = XYSingleAssetLoader.AsyncLoad(ClientVersionPath);
        while (!local.isDone)
        {
            yield return null;
        }
        ClientVersion client = string.IsNullOrEmpty(local.error) ? JsonMapper.ToObject<ClientVersion>(local.text) : new ClientVersion();
        string cached = Global.asset_table.CachedVersion;
        if (!string.IsNullOrEmpty(cached))
        {
            ClientVersion reached = new ClientVersion();
            reached.version = cached;
            if (string.IsNullOrEmpty(client.version) || reached.ToValue() > client.ToValue())
            {
                client.version = cached;
            }
        }
        Global.client_version = client;
        step++;

        // 2. the URL config
        string server = ServerUrl;
        yield return XYCoroutineEngine.Execute(Fetch(Resolve(server, UrlConfigFile)));
        if (fetched_ == null)
        {
            Fail(ErrorCodes.SIGN_CHECK_SDK_FAILED);
            yield break;
        }
        UrlConfig url_config = JsonMapper.ToObject<UrlConfig>(fetched_);
        ResolveAll(server, url_config.outside);
        ResolveAll(server, url_config.inside);
        Global.url_config = url_config;
        step++;

        // 3. the server's version
        tips = ErrorCodes.GetText(ErrorCodes.SIGN_CHECK_VERSION);
        yield return XYCoroutineEngine.Execute(Fetch(Resolve(Global.url_config.GetUpdateUrl(), VersionFile)));
        if (fetched_ == null)
        {
            Fail(ErrorCodes.SIGN_DOWNLOAD_VERSION_FAILED);
            yield break;
        }
        Global.server_version = JsonMapper.ToObject<ClientVersion>(fetched_);
        if (Global.server_version.assetlist == null)
        {
            Global.server_version.assetlist = new System.Collections.Generic.List<string>();
        }
        step++;

        // 4. the server list
        yield return XYCoroutineEngine.Execute(Fetch(Resolve(server, ServerListFile)));
        if (fetched_ == null)
        {
            Fail(ErrorCodes.SIGN_DOWNLOAD_SERVERLIST_FAILED);
            yield break;
        }
        Global.server_list = JsonMapper.ToObject<ServerList>(fetched_);
        step++;

        // 5. the notice (its address is in the dynamic URLs)
        yield return XYCoroutineEngine.Execute(Fetch(Resolve(server, DynamicUrlFile)));
        if (fetched_ != null)
        {
            Global.dynamic_url = JsonMapper.ToObject<DynamicUrl>(fetched_);
            string announce = AnnounceUrl(server);
            if (!string.IsNullOrEmpty(announce))
            {
                yield return XYCoroutineEngine.Execute(Fetch(announce));
            }
            if (!string.IsNullOrEmpty(announce) && fetched_ != null)
            {
                Global.announce = JsonMapper.ToObject<Announced>(fetched_);
            }
            else
            {
                tips = ErrorCodes.GetText(ErrorCodes.SIGN_DOWNLOAD_ANNOUNCE_FAILED);
            }
        }
        else
        {
            tips = ErrorCodes.GetText(ErrorCodes.SIGN_DOWNLOAD_ANNOUNCE_FAILED);
        }
        step++;

        // 6. the game terms
        yield return XYCoroutineEngine.Execute(Fetch(Resolve(server, GameTermsFile)));
        if (fetched_ != null)
        {
            Global.gameterms = JsonMapper.ToObject<GameTerms>(fetched_);
        }
        else
        {
            tips = ErrorCodes.GetText(ErrorCodes.SIGN_DOWNLOAD_GAME_TERMS_FAILED);
        }
        step++;

        Debug.Log(string.Format("version: client {0}, server {1}", Global.client_version.version, Global.server_version.version));
        done_ = true;
    }

    public override bool IsDone
    {
        get { return done_; }
    }

    public override AsyncDataLoader Next
    {
        get
        {
            if (NeedUpdate(Global.client_version, Global.server_version))
            {
                return new UpdatingLoader(offset + proportion, 0.7f);
            }
            return new GameInitLoader(offset + proportion, 1 - offset - proportion - 0.1f);
        }
    }

    /// <summary>
    /// The notice address for this sales channel, from the dynamic URLs.
    /// </summary>
    private string AnnounceUrl(string server)
    {
        return Resolve(server, Global.dynamic_url.GetAnnounceUrl());
    }

    private static void ResolveAll(string server, UpdateUrl url)
    {
        if (url == null)
        {
            return;
        }
        url.android = Resolve(server, url.android);
        url.ios = Resolve(server, url.ios);
        url.ios_app = Resolve(server, url.ios_app);
        url.android_download = Resolve(server, url.android_download);
        url.ios_download = Resolve(server, url.ios_download);
        url.ios_jb_download = Resolve(server, url.ios_jb_download);
    }

    /// <summary>
    /// Reads url into fetched_; null when it could not be read.
    /// </summary>
    private IEnumerator Fetch(string url)
    {
        fetched_ = null;
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            yield return null;
        }
        if (string.IsNullOrEmpty(www.error))
        {
            fetched_ = www.text;
        }
        else
        {
            fetch_error_ = www.error;
            Debug.Log("fetch " + url + " failed: " + www.error);
        }
    }

    private void Fail(int errorCode)
    {
        tips = ErrorCodes.GetText(errorCode);
        GameManager.OnQuit(tips + " (" + fetch_error_ + ")");
    }
}
