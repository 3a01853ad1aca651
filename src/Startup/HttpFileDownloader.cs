/*
 * AddFile queues FileInfo records, and Start runs Run on a background thread. Run fills each
 * record's size through AskSize, which sends an HTTP HEAD or checks the local file length. It then
 * passes each record to Fetch, which streams the bytes into a .part file and renames it when the
 * copy is done. The worker and other threads share the volatile cancel_ flag set by Stop, and
 * completed_ is guarded by a lock on files_. TotalPercentage reads completed_ under that lock from
 * any thread. All AddFile calls belong before Start, because Run walks files_ without the lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;

/// <summary>
/// Downloads a list of files, one after another, on a worker thread: first it asks every file's
/// size, then fetches each into its folder, retrying a broken transfer up to UnstableTolerate
/// times. http(s):// and file:// addresses are read. Every event is raised on the worker thread.
/// </summary>
public class HttpFileDownloader
{
    /// <summary>
    /// A per-file record read by event handlers and TotalPercentage; only the worker thread writes
    /// size and received.
    /// </summary>
    public class FileInfo
    {
        public string url;
        /// <summary>File name, the last part of the url.</summary>
        public string name;
        /// <summary>Folder the file is written to.</summary>
        public string locate_path;
        /// <summary>
        /// size is 0 when AskSize could not learn it, and Fetch raises it to received once the file
        /// is done.
        /// </summary>
        public long size;
        /// <summary>
        /// Bytes written so far; reset to 0 at each attempt, or set to size when an existing file
        /// is kept.
        /// </summary>
        public long received;
    }

    public delegate void FileEventHandler(object sender, FileInfo fi);
    public delegate void FileNumEventHandler(object sender, int file_num);

    public event FileEventHandler FileDownloadFailed;
    public event FileEventHandler FileDownloadSucceeded;
    public event EventHandler ProgressChanged;
    public event EventHandler Completed;
    /// <summary>Raised with the 1-based number of the file whose size is being asked.</summary>
    public event FileNumEventHandler CalculateFileSizeNum;
    public event EventHandler CalculateFileSizeComplete;

    /// <summary>Files that finished before Stop are deleted again.</summary>
    public bool DeleteCompletedFilesAfterCancel { get; set; }

    /// <summary>How many times a failed transfer of one file is tried again.</summary>
    public int UnstableTolerate { get; set; }

    /// <summary>
    /// One HttpClient is shared by all instances and used with the synchronous Send for both HEAD
    /// and GET.
    /// </summary>
    private static readonly HttpClient client_ = new HttpClient();

    private readonly bool overwrite_;
    /// <summary>
    /// Also serves as the lock object that guards completed_ and the sums in TotalPercentage.
    /// </summary>
    private readonly List<FileInfo> files_ = new List<FileInfo>();
    private readonly List<FileInfo> completed_ = new List<FileInfo>();
    /// <summary>
    /// Written by Stop on any thread and polled by the worker between sizes, between files and
    /// after every read, hence volatile.
    /// </summary>
    private volatile bool cancel_;
    private volatile FileInfo current_;
    private Thread thread_;

    /// <param name="overwrite">An existing file of the same name is replaced; otherwise it is kept
    /// and counted as downloaded.</param>
    public HttpFileDownloader(bool overwrite)
    {
        overwrite_ = overwrite;
        UnstableTolerate = 0;
    }

    public FileInfo CurrentFile
    {
        get { return current_; }
    }

    public void AddFile(string url, string locate_path)
    {
        FileInfo fi = new FileInfo();
        fi.url = url;
        fi.name = url.Substring(url.LastIndexOf('/') + 1);
        fi.locate_path = locate_path;
        files_.Add(fi);
    }

    public void Start()
    {
        // Clears a previous Stop so that a new run is not ended at once.
        cancel_ = false;
        thread_ = new Thread(Run);
        thread_.IsBackground = true;
        thread_.Name = "HttpFileDownloader";
        thread_.Start();
    }

    /// <summary>
    /// Ends the downloads after the current read; safe to call from an event handler.
    /// </summary>
    public void Stop()
    {
        cancel_ = true;
    }

    /// <summary>
    /// Bytes received over all bytes, in percent, rounded to the given decimals; by file count
    /// when the sizes are unknown.
    /// </summary>
    public float TotalPercentage(int decimals)
    {
        // Example: sizes 100 and 300 with 50 and 300 received give 350 of 400 = 87.5; Math.Min
        // keeps a file from counting more than its size.
        long total = 0, received = 0;
        int done = 0;
        lock (files_)
        {
            foreach (FileInfo fi in files_)
            {
                total += fi.size;
                received += Math.Min(fi.received, fi.size);
            }
            done = completed_.Count;
        }
        double percent;
        if (total > 0)
        {
            percent = received * 100.0 / total;
        }
        else if (files_.Count > 0)
        {
            percent = done * 100.0 / files_.Count;
        }
        else
        {
            // An empty list counts as finished.
            percent = 100.0;
        }
        return (float)Math.Round(percent, decimals);
    }

    private void Run()
    {
        // Sizes are asked first so that TotalPercentage has totals before any bytes arrive; a Stop
        // during this phase skips the downloads entirely.
        for (int i = 0; i < files_.Count && !cancel_; i++)
        {
            if (CalculateFileSizeNum != null)
            {
                CalculateFileSizeNum(this, i + 1);
            }
            files_[i].size = AskSize(files_[i].url);
        }
        if (cancel_)
        {
            Cancelled();
            return;
        }
        if (CalculateFileSizeComplete != null)
        {
            CalculateFileSizeComplete(this, EventArgs.Empty);
        }

        foreach (FileInfo fi in files_)
        {
            current_ = fi;
            bool ok = false;
            // attempt runs from 0 to UnstableTolerate, so UnstableTolerate 2 allows up to three
            // tries; each failure is logged and followed by a 100 ms wait.
            for (int attempt = 0; attempt <= UnstableTolerate && !cancel_; attempt++)
            {
                try
                {
                    Fetch(fi);
                    ok = true;
                    break;
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(string.Format("download {0} failed ({1}): {2}", fi.url, attempt + 1, e.Message));
                    Thread.Sleep(100);
                }
            }
            // Fetch returns normally when cancelled, so ok alone cannot tell a cancel from
            // success; cancel_ is therefore checked first.
            if (cancel_)
            {
                break;
            }
            // A file that failed every try is reported, and no later file is tried.
            if (!ok)
            {
                if (FileDownloadFailed != null)
                {
                    FileDownloadFailed(this, fi);
                }
                break;
            }
            // The lock is needed because TotalPercentage reads completed_ from other threads.
            lock (files_)
            {
                completed_.Add(fi);
            }
            if (FileDownloadSucceeded != null)
            {
                FileDownloadSucceeded(this, fi);
            }
            if (cancel_)
            {
                break;
            }
        }

        if (cancel_)
        {
            Cancelled();
            return;
        }
        if (Completed != null)
        {
            Completed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Only files recorded in completed_ are removed; a transfer cut off mid-copy was already
    /// dropped as a .part file by Fetch.
    /// </summary>
    private void Cancelled()
    {
        if (!DeleteCompletedFilesAfterCancel)
        {
            return;
        }
        lock (files_)
        {
            foreach (FileInfo fi in completed_)
            {
                string path = Path.Combine(fi.locate_path, fi.name);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            completed_.Clear();
        }
    }

    private static bool IsFile(string url)
    {
        return url.StartsWith("file://", StringComparison.OrdinalIgnoreCase);
    }

    private static string LocalPath(string url)
    {
        return new Uri(url).LocalPath;
    }

    private static long AskSize(string url)
    {
        try
        {
            if (IsFile(url))
            {
                System.IO.FileInfo f = new System.IO.FileInfo(LocalPath(url));
                // A missing local file counts as size 0, like a failed HEAD or one with no
                // Content-Length below.
                return f.Exists ? f.Length : 0;
            }
            using (HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Head, url))
            using (HttpResponseMessage resp = client_.Send(req))
            {
                long? len = resp.Content.Headers.ContentLength;
                // Size 0 means unknown, and TotalPercentage falls back to counting files only when
                // every size is 0.
                return resp.IsSuccessStatusCode && len.HasValue ? len.Value : 0;
            }
        }
        catch (Exception)
        {
            return 0;
        }
    }

    private void Fetch(FileInfo fi)
    {
        Directory.CreateDirectory(fi.locate_path);
        string target = Path.Combine(fi.locate_path, fi.name);
        // A kept existing file counts as fully received, so progress still reaches its size.
        if (!overwrite_ && File.Exists(target))
        {
            fi.received = fi.size;
            return;
        }
        // Bytes go to name.part and are moved over the target only after a full copy, so the
        // target name never holds a partial file.
        string part = target + ".part";
        fi.received = 0;
        Stream input;
        HttpResponseMessage resp = null;
        if (IsFile(fi.url))
        {
            input = File.OpenRead(LocalPath(fi.url));
        }
        else
        {
            // ResponseHeadersRead returns once the headers arrive, so the body is streamed in 64
            // KiB reads instead of being buffered whole.
            resp = client_.Send(new HttpRequestMessage(HttpMethod.Get, fi.url), HttpCompletionOption.ResponseHeadersRead);
            resp.EnsureSuccessStatusCode();
            input = resp.Content.ReadAsStream();
        }
        try
        {
            using (FileStream output = File.Create(part))
            {
                byte[] buffer = new byte[65536];
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Checked after each read returns, so Stop ends the copy within one buffer.
                    if (cancel_)
                    {
                        break;
                    }
                    output.Write(buffer, 0, n);
                    fi.received += n;
                    if (ProgressChanged != null)
                    {
                        ProgressChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        finally
        {
            input.Dispose();
            if (resp != null)
            {
                resp.Dispose();
            }
        }
        // A cancelled copy leaves nothing behind: the .part file is deleted and no rename happens.
        if (cancel_)
        {
            File.Delete(part);
            return;
        }
        File.Move(part, target, true);
        // When the size was unknown (0) or too small, the real byte count replaces it so the
        // totals match the bytes on disk.
        if (fi.size < fi.received)
        {
            fi.size = fi.received;
        }
        if (ProgressChanged != null)
        {
            ProgressChanged(this, EventArgs.Empty);
        }
    }
}
