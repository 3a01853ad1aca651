using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// The assets downloaded into the persistent folder, with their revisions, and the version they
/// add up to. Kept in persistentDataPath/assettable.xml; an asset not in the table is read from the
/// shipped data folder.
/// </summary>
public class LocalAssetTable
{
    public const string FileName = "assettable.xml";

    private readonly Dictionary<string, AssetInfo> by_name_ = new Dictionary<string, AssetInfo>();
    private readonly Dictionary<string, AssetInfo> by_source_ = new Dictionary<string, AssetInfo>();

    /// <summary>
    /// The client version written with the table; empty when nothing was ever downloaded.
    /// </summary>
    public string CachedVersion { get; private set; }

    public LocalAssetTable()
    {
        CachedVersion = string.Empty;
    }

    public int Count
    {
        get { return by_name_.Count; }
    }

    private static string TablePath
    {
        get { return Application.persistentDataPath + "/" + FileName; }
    }

    /// <summary>
    /// Reads the table written by an earlier update; no file leaves it empty.
    /// </summary>
    public void Load()
    {
        by_name_.Clear();
        by_source_.Clear();
        CachedVersion = string.Empty;
        if (!File.Exists(TablePath))
        {
            return;
        }
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(TablePath);
        XmlElement root = doc.DocumentElement;
        CachedVersion = root.GetAttribute("version");
        foreach (XmlNode node in root.SelectNodes("Asset"))
        {
            AssetInfo ai = new AssetInfo();
            ai.FromString(((XmlElement)node).GetAttribute("info"));
            Update(ai);
        }
    }

    public AssetInfo GetFromName(string name)
    {
        AssetInfo ai;
        if (name != null && by_name_.TryGetValue(name, out ai))
        {
            return ai;
        }
        return null;
    }

    /// <summary>
    /// The URL that WWW reads an asset from: the downloaded copy when the table has it, else the
    /// shipped one. path is relative to the data folder, e.g. "res/Scene/Login.Scene".
    /// </summary>
    public string GetAssetFullName(string path)
    {
        AssetInfo ai;
        if (by_source_.TryGetValue(path, out ai) && File.Exists(XYDirectory.Persistent + path))
        {
            return "file://" + XYDirectory.Persistent + path;
        }
        return "file://" + XYDirectory.Res + path;
    }

    /// <summary>
    /// Adds the asset or replaces the entry of the same name.
    /// </summary>
    public void Update(AssetInfo ai)
    {
        AssetInfo old;
        if (by_name_.TryGetValue(ai.name, out old) && old.source != null)
        {
            by_source_.Remove(old.source);
        }
        by_name_[ai.name] = ai;
        if (ai.source != null)
        {
            by_source_[ai.source] = ai;
        }
    }

    /// <summary>
    /// Writes the table with the given version, so an interrupted update keeps what arrived.
    /// </summary>
    public void FlushCachedVersion(string version)
    {
        CachedVersion = version ?? string.Empty;
        Save();
    }

    /// <summary>
    /// Ends an update: the table is written as it stands.
    /// </summary>
    public void FinishUpdate()
    {
        Save();
        Debug.Log(string.Format("asset table: {0} assets, version {1}", by_name_.Count, CachedVersion));
    }

    private void Save()
    {
        XmlDocument doc = new XmlDocument();
        doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
        XmlElement root = doc.CreateElement("AssetTable");
        root.SetAttribute("version", CachedVersion);
        doc.AppendChild(root);
        foreach (AssetInfo ai in by_name_.Values)
        {
            XmlElement e = doc.CreateElement("Asset");
            e.SetAttribute("info", ai.ToString());
            root.AppendChild(e);
        }
        doc.Save(TablePath);
    }
}
