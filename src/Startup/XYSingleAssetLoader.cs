using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A load of one file of the data folder. Done once isDone is set; text and bytes hold the file
/// (empty when it could not be read), asset the object made from it.
/// </summary>
public class AsyncLoadRequest
{
    public delegate void AsyncLoadCallBack(object context, UnityEngine.Object res);

    public readonly string path;
    public readonly AsyncLoadCallBack callback;
    public readonly object context;
    public readonly bool keep;

    public bool isDone { get; internal set; }
    public string text { get; internal set; }
    public byte[] bytes { get; internal set; }
    public string error { get; internal set; }
    public UnityEngine.Object asset { get; internal set; }

    public AsyncLoadRequest(string path, AsyncLoadCallBack callback, object context, bool keep)
    {
        this.path = path;
        this.callback = callback;
        this.context = context;
        this.keep = keep;
        text = string.Empty;
        bytes = new byte[0];
    }
}

/// <summary>
/// Loads files of the data folder ("res/..."), the downloaded copy first (Global.asset_table),
/// with at most SetConcurrenceLimit loads running at once; the rest wait in order. When a load is done
/// its callback gets the context and the asset. Art is not shipped: a texture, audio clip or
/// prefab is a blank placeholder of its kind.
/// </summary>
public static class XYSingleAssetLoader
{
    private static int limit_ = 1;
    private static int running_ = 0;
    private static readonly Queue<AsyncLoadRequest> waiting_ = new Queue<AsyncLoadRequest>();
    /// <summary>Assets of the loads asked to be kept, by path.</summary>
    private static readonly Dictionary<string, UnityEngine.Object> kept_ = new Dictionary<string, UnityEngine.Object>();

    public static int RunningCount
    {
        get { return running_; }
    }

    public static int WaitingCount
    {
        get { return waiting_.Count; }
    }

    public static void Init()
    {
        XYCoroutineEngine.Load();
    }

    public static void SetConcurrenceLimit(int limit)
    {
        limit_ = Math.Max(1, limit);
        StartWaiting();
    }

    public static AsyncLoadRequest AsyncLoad(string path)
    {
        return AsyncLoad(path, null, null, false);
    }

    public static AsyncLoadRequest AsyncLoad(string path, AsyncLoadRequest.AsyncLoadCallBack callback)
    {
        return AsyncLoad(path, callback, null, false);
    }

    public static AsyncLoadRequest AsyncLoad(string path, AsyncLoadRequest.AsyncLoadCallBack callback, object context)
    {
        return AsyncLoad(path, callback, context, false);
    }

    /// <param name="keep">The asset is kept for later loads of the same path, until ClearKept.</param>
    public static AsyncLoadRequest AsyncLoad(string path, AsyncLoadRequest.AsyncLoadCallBack callback, object context, bool keep)
    {
        AsyncLoadRequest request = new AsyncLoadRequest(path, callback, context, keep);
        waiting_.Enqueue(request);
        StartWaiting();
        return request;
    }

    /// <summary>
    /// The kept asset of a path; null when there is none.
    /// </summary>
    public static UnityEngine.Object GetKept(string path)
    {
        UnityEngine.Object asset;
        if (path != null && kept_.TryGetValue(path, out asset) && asset)
        {
            return asset;
        }
        return null;
    }

    /// <summary>
    /// Drops the kept assets (at a scene change).
    /// </summary>
    public static void ClearKept()
    {
        kept_.Clear();
    }

    private static void StartWaiting()
    {
        while (running_ < limit_ && waiting_.Count > 0)
        {
            AsyncLoadRequest request = waiting_.Dequeue();
            running_++;
            XYCoroutineEngine.Execute(Load(request));
        }
    }

    private static IEnumerator Load(AsyncLoadRequest request)
    {
        // Done at the earliest a frame later, so the caller holds its request when the callback runs.
        yield return null;
        UnityEngine.Object kept;
        if (kept_.TryGetValue(request.path, out kept) && kept)
        {
            request.asset = kept;
        }
        else
        {
            WWW www = new WWW(Global.asset_table.GetAssetFullName(request.path));
            while (!www.isDone)
            {
                yield return null;
            }
            request.error = www.error;
            if (string.IsNullOrEmpty(www.error))
            {
                request.bytes = www.bytes;
                request.text = www.text;
            }
            request.asset = MakeAsset(request.path);
            if (request.keep && request.asset != null)
            {
                kept_[request.path] = request.asset;
            }
        }
        request.isDone = true;
        running_--;
        StartWaiting();
        if (request.callback != null)
        {
            request.callback(request.context, request.asset);
        }
    }

    /// <summary>
    /// The object a file stands for, by its extension: texture, audio clip or prefab placeholders;
    /// texts and other data have no object.
    /// </summary>
    private static UnityEngine.Object MakeAsset(string path)
    {
        string name = Path.GetFileNameWithoutExtension(path);
        switch (Path.GetExtension(path).ToLowerInvariant())
        {
            case ".tex":
                {
                    Texture2D tex = new Texture2D(1, 1);
                    tex.name = name;
                    return tex;
                }
            case ".audio":
                {
                    AudioClip clip = new AudioClip();
                    clip.name = name;
                    return clip;
                }
            case ".go":
                {
                    GameObject go = new GameObject(name);
                    go.SetActive(false);
                    return go;
                }
            default:
                return null;
        }
    }
}
