/*
 * Downloads changed assets and records them in the local asset table. The constructor queues each
 * server asset that is missing locally or has a higher revision in Global.update_list, adds it to
 * an HttpFileDownloader and starts it. Downloader callbacks set progress, tips and any failed
 * file, unpack zip downloads while queuing an AssetInfo for each extracted file, and count
 * successes in step. Execute polls every half second and writes finished entries into the asset
 * table. At the end it either quits with a network message or raises the client version to the
 * server's.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


public class UpdatingLoader : AsyncDataLoader
{
    private string locate_base = string.Empty;
    private HttpFileDownloader httpdl;
    private volatile string failed_file;
    /// <summary>
    /// Runs 0–0.1 while file sizes are calculated and 0.1–1 while downloading; the downloader
    /// callbacks write it and Progress reads it.
    /// </summary>
    private volatile float progress;  // 0 - 1
    private volatile bool completed;

    int save_step = 0;
    volatile int zip_asset_count = 0;
    volatile int zip_asset_read = 0;
    /// <summary>
    /// Holds extracted zip entries: the callback fills a slot and then raises zip_asset_count, and
    /// Execute records entries from zip_asset_read up to that count.
    /// </summary>
    AssetInfo[] zip_asset = new AssetInfo[10240];

    public UpdatingLoader(float offset, float proportion)
        : base(offset, proportion)
    {
        string server = Global.url_config.GetUpdateUrl();
        locate_base = Application.persistentDataPath;

        // 创建下载类
        httpdl = new HttpFileDownloader(true);
        httpdl.DeleteCompletedFilesAfterCancel = true;
        httpdl.FileDownloadFailed += OnFileDownloadFailed;
        httpdl.FileDownloadSucceeded += OnFileDownloadSucceeded;
        httpdl.ProgressChanged += OnProgressChanged;
        httpdl.Completed += OnCompleted;
        httpdl.CalculateFileSizeNum += OnCalcFileSizeNum;
        httpdl.CalculateFileSizeComplete += OnCalcFileSizeComplete;
        httpdl.UnstableTolerate = 30;

        // 加入下载列表
        for (int i = 0; i < Global.server_version.assetlist.Count; i++)
        {
            AssetInfo ai = new AssetInfo();
            ai.FromString(Global.server_version.assetlist[i]);

            AssetInfo assetInfo = Global.asset_table.GetFromName(ai.name);

            // Only assets that are missing locally or have a higher server revision are queued.
            // Each one downloads into the parent folder of its source under persistentDataPath,
            // e.g. "res/a/b.ab" goes into persistentDataPath/res/a.
            if (assetInfo != null)
            {
                if (assetInfo.revision < ai.revision)
                {
                    Global.update_list.Add(ai);
                }
                else
                {

                    continue;
                }
            }
            else
            {

                Global.update_list.Add(ai);
            }

            string locate = Application.persistentDataPath + "/" + ai.source;
            locate = Directory.GetParent(locate).ToString();
            httpdl.AddFile(server + "/" + ai.source, locate);
        }

        // One step per queued file; each successful download raises step, and IsDone compares it
        // with this count.
        total_step = Global.update_list.Count;
        httpdl.Start();
        tips = ErrorCodes.GetText(ErrorCodes.SIGN_PREPARE_UPDATING);
    }


    void OnCalcFileSizeComplete(object sender, EventArgs e)
    {
        progress = 0.1f;
        tips = ErrorCodes.GetText(ErrorCodes.SIGN_UPATING);
    }

    void OnCalcFileSizeNum(object sender, int file_num)
    {
        if (total_step > 0)
        {
            // Maps the file number onto the first tenth of the bar, e.g. file 6 of 51 gives 5 / 51
            // × 0.1 ≈ 0.0098.
            progress = (file_num - 1) / (float)total_step * 0.1f;
        }

        if (Global.edition_type != 1 && Global.edition_type != 0)
        {
            tips = ErrorCodes.GetTextFormat(ErrorCodes.SIGN_CALC_FILE_SIZE_NUM, file_num);
        }
    }


    void OnCompleted(object sender, EventArgs e)
    {
        completed = true;
    }

    void OnProgressChanged(object sender, EventArgs e)
    {
        // Maps a 0–100 percentage onto the last nine tenths of the bar, e.g. 40 gives 0.1 + 0.9 ×
        // 0.4 = 0.46.
        progress = 0.1f + 0.9f * (((HttpFileDownloader)sender).TotalPercentage(2) / 100.0f);

        if (Global.edition_type != 1 && Global.edition_type != 0)
        {
            tips = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_FILE_DOWN_LOAD_PROGRESS_TIPS, ((HttpFileDownloader)sender).CurrentFile.name, (int)(progress * 100));
        }
    }

    void OnFileDownloadFailed(object sender, HttpFileDownloader.FileInfo fi)
    {
        HttpFileDownloader hfd = (HttpFileDownloader)sender;
        // A non-empty failed_file ends Execute's polling loop and leads to GameManager.OnQuit.
        failed_file = fi.name;
        hfd.Stop();

        if (Global.edition_type != 1 && Global.edition_type != 0)
        {
            tips = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_FILE_DOWN_LOAD_FAILED_TIPS, fi.name);
        }
    }

    void OnFileDownloadSucceeded(object sender, HttpFileDownloader.FileInfo fi)
    {
        // 单独对zip处理
        if (fi.name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
        {
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.Open(fi.locate_path + "/" + fi.name, FileMode.Open, FileAccess.Read)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string fileName = fi.locate_path + "/" + theEntry.Name;

                    // Entries whose resolved path leaves the download folder, such as names
                    // containing "../", are logged and skipped.
                    if (!IsInsideFolder(fi.locate_path, fileName))
                    {
                        Debug.Log("zip entry outside of target folder skipped: " + theEntry.Name);
                        continue;
                    }

                    // Names ending in a separator are directory entries, and only create the
                    // folder.
                    if (fileName.EndsWith("/") || fileName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(fileName);
                        continue;
                    }

                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    using (FileStream streamWriter = File.Create(fileName))
                    {
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {

                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // 值填充汇报文件信息用的AssetInfo，文件记录已由下载器完成
                    int index = zip_asset_count;

                    AssetInfo ai = new AssetInfo();
                    ai.name = Path.GetFileNameWithoutExtension(fileName);
                    ai.source = fileName.Replace(locate_base + "/", string.Empty);

                    AssetInfo assetInfo = Global.asset_table.GetFromName(ai.name);
                    if (assetInfo != null)
                    {
                        ai.revision = assetInfo.revision + 1;
                    }
                    else
                    {
                        ai.revision = 1;
                    }

                    zip_asset[index] = ai;
                    zip_asset_count = index + 1;

                    if (ai.name.StartsWith("ErrorCodes", StringComparison.OrdinalIgnoreCase))
                    {
                        ResourceManager.ReloadErrorCode = true;
                    }
                }

            }

            // 解压完删除
            File.Delete(fi.locate_path + "/" + fi.name);
        }
        else
        {
            // 错误码文件变化情况下，重新加载错误码
            if (fi.name.StartsWith("ErrorCodes", StringComparison.OrdinalIgnoreCase))
            {
                ResourceManager.ReloadErrorCode = true;
            }
        }

        // Keeps the zip_asset writes ahead of the step increment for readers on another thread.
        System.Threading.Thread.MemoryBarrier();

        ++step;
    }

    private static bool IsInsideFolder(string baseFolder, string path)
    {
        // Compares fully resolved paths, with a trailing separator on the root, so a sibling such
        // as "data2" does not match the base "data".
        string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    public override IEnumerator Execute()
    {
        yield return null;

        int current_step = 0;
        int asset_count = 0;

        // Each pass records update_list entries from save_step up to step, treating the first step
        // entries as finished, then records any new zip entries. It flushes under the current
        // client version; the server version is written only at the end.
        while (step < total_step)
        {
            // 上报文件信息
            current_step = step;
            if (save_step < current_step)
            {
                for (int i = save_step; i < current_step; ++i)
                {
                    Global.asset_table.Update(Global.update_list[i]);
                }

                save_step = current_step;
                Global.asset_table.FlushCachedVersion(Global.client_version.version);
            }

            // 上报zip文件信息
            asset_count = zip_asset_count;
            for (int i = zip_asset_read; i < asset_count; ++i)
            {
                Global.asset_table.Update(zip_asset[i]);
                Debug.Log("+++++update " + zip_asset[i].ToString());
            }
            zip_asset_read = asset_count;

            if (!string.IsNullOrEmpty(failed_file))
            {
                break;
            }

            Global.asset_table.FlushCachedVersion(Global.client_version.version);

            yield return new WaitForSeconds(0.5f);
        }

        // 上报文件信息
        current_step = step;
        if (save_step < current_step)
        {
            for (int i = save_step; i < current_step; ++i)
            {
                Global.asset_table.Update(Global.update_list[i]);
            }

            save_step = current_step;
            Global.asset_table.FlushCachedVersion(Global.client_version.version);
        }

        // 上报zip文件信息
        asset_count = zip_asset_count;
        for (int i = zip_asset_read; i < asset_count; ++i)
        {
            Global.asset_table.Update(zip_asset[i]);
            Debug.Log("+++++update " + zip_asset[i].ToString());
        }
        zip_asset_read = asset_count;

        if (!string.IsNullOrEmpty(failed_file))
        {
            GameManager.OnQuit(ErrorCodes.GetText(ErrorCodes.SIGN_NETWORK_UNAVAILABLE));
            yield break;
        }

        // 全部下载完，将assettable.xml中的版本改为和最新版本一样
        Global.asset_table.FlushCachedVersion(Global.server_version.version);
        Global.client_version.version = Global.server_version.version;
        Global.client_version.assetlist = null;
        Global.server_version = null;
        Global.update_list.Clear();
        Global.asset_table.FinishUpdate();
    }

    public override float Progress
    {
        get { return offset + progress * proportion; }
    }

    public override bool IsDone
    {
        get { return step == total_step; }
    }

    public override AsyncDataLoader Next
    {
        // Hands over to GameInitLoader where this loader's share ends, with a tenth of the bar.
        get { return new GameInitLoader(offset + proportion, 0.1f); }
    }
}
