using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Compares server asset versions with the local list and copies newer assets into persistent
/// storage.
/// </summary>
public class AssetsUpdateLoader 
{
    static ArrayList DownFormSever = new ArrayList();
    static Dictionary<string, int> Severlist = new Dictionary<string, int>();
    public AssetsUpdateLoader() { }
    public static void SetUpdateList(System.IntPtr obj) {
    }

    static void LoadUpdateList() {
        Dictionary<string, int> clientlist = LoadtextInMobile.LoadXML("updatelist.txt");       
        if (clientlist == null) {
            clientlist = new Dictionary<string, int>();
        }

        foreach (KeyValuePair<string,int> list in Severlist)
        {
            // Queues an asset that is new locally or has a higher server version.
            if (clientlist.ContainsKey(list.Key) && list.Value > clientlist[list.Key] || !clientlist.ContainsKey(list.Key))
            {
                DownFormSever.Add(list.Key);
            }
        }
    }
    static IEnumerator DownAssetFormSever()
    {
        int updateindex = 0;
        while (updateindex < DownFormSever.Count)
        {
            string url = "file:///" + XYDirectory.Res + DownFormSever[updateindex];
            using (WWW www = new WWW(url))
            {
                yield return www;

                // A failed request is logged and writes nothing, so the copy in storage stays whole,
                // and its server version is not recorded, so the next compare queues it again.
                if (!string.IsNullOrEmpty(www.error))
                {
                    LOG.Debug(www.error);
                    Severlist.Remove((string)DownFormSever[updateindex]);
                }
                else
                    System.IO.File.WriteAllBytes(Application.persistentDataPath + "//" + DownFormSever[updateindex], www.bytes);
            }
            updateindex++;
        }
        // The local list takes the server's versions only once the copies have run.
        LoadtextInMobile.CreateXML("updatelist.txt", Severlist);
    }

    public static string GetSeverUpdatePath(string head, string path) {
        // Queued assets are read from persistent storage, and everything else from head.
        if (DownFormSever.Contains(path)) {
            return Application.persistentDataPath + "//" + path;
        }
        return head + path;
    }
}
