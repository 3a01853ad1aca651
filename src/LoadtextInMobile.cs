/*
 * Reads and writes files: text lines and the XML update list live under persistentDataPath, while
 * the JSON helpers and LoadFile take full paths. Read failures mostly become null returns, some
 * shown as on-screen prompts. CreateXML and LoadXML share one format, so a list written by one
 * reads back through the other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;

public class LoadtextInMobile
{
    public LoadtextInMobile() { }
    public static void CreateFile(string filename, string[] text)
    {
        // The delete uses the same path under persistentDataPath as the writes below, so the
        // old content is replaced.
        DeleteFile(Application.persistentDataPath + "//" + filename);
        // Each string becomes its own line: the overload below creates the file on its first call
        // and appends on later ones, opening and closing it every time.
        for (int i = 0; i < text.Length; i++)
        {
            CreateFile(Application.persistentDataPath, filename, text[i]);
        }
    }

    static void CreateFile(string path, string filename, string info)
    {
        FileInfo t = new FileInfo(path + "//" + filename);
        StreamWriter sw;
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }

        if (sw != null)
        {
            sw.WriteLine(info);
            sw.Close();
            sw.Dispose();
        }
    }

    public static void JsonWriter(string path, object obj)
    {
        FileInfo file = new FileInfo(path);
        if (!file.Exists)
        {
            DeleteFile(path);
        }
        // CreateText replaces any existing content, so the file ends up holding only the JSON of
        // obj.
        StreamWriter sw = file.CreateText();
        if (sw != null)
        {
            LitJson.JsonWriter writer = new LitJson.JsonWriter();
            writer.PrettyPrint = true;
            writer.Validate = true;
            string str = LitJson.JsonMapper.ToJson(obj);
            sw.Write(str);
            sw.Close();
            sw.Dispose();
        }
    }

    /// <summary>
    /// Returns a T boxed as object, or null if the file is missing or fails to parse; on a parse
    /// error the file is deleted, so the bad data is not read again.
    /// </summary>
    public static object JsonReader<T>(string path)
    {
        object temp = null;
        StreamReader sr = GetStreamReader(path);
        if (sr == null)
        {
            return temp;
        }
        while (true)
        {
            try
            {
                temp = LitJson.JsonMapper.ToObject<T>(sr);
            }
            catch (Exception str)
            {
                if (str != null)
                {
                    sr.Close();
                    sr.Dispose();
                    DeleteFile(path);
                    return temp;
                }
            }

            break;
        }

        sr.Close();
        sr.Dispose();
        return temp;
    }

    public static ArrayList LoadFile(string path)
    {
        StreamReader sr = GetStreamReader(path);
        if (sr == null)
        {
            // A missing file shows a prompt and returns null, whereas an empty file returns an
            // empty list.
            GameMessgeUI.ShowPrompt(string.Format("{0}不存在", path), false, 0, 40, 1.5f);
            return null;
        }

        string line;
        ArrayList temp = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            temp.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return temp;

    }

    /// <summary>
    /// Returns null when the file is missing or cannot be opened, showing the stack trace in the
    /// second case; the caller owns the reader and must close it.
    /// </summary>
    public static StreamReader GetStreamReader(string path)
    {
        FileInfo list = new FileInfo(path);
        if (!list.Exists)
        {
            return null;
        }

        StreamReader mess = null;
        try
        {
            mess = File.OpenText(path);
        }
        catch (Exception e)
        {
            if (e != null)
            {
                GameMessgeUI.ShowPrompt(e.StackTrace, false, 0, 40, 1.5f);
                return null;
            }
        }

        return mess;
    }

    public static void DeleteFile(string path)
    {
        FileInfo t = new FileInfo(path);
        if (t.Exists)
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Writes one ResPath element holding ResSize and numbered attribute pairs in dictionary order;
    /// {"a":3,"b":1} gives ResSize="2" path0="a" version0="3" path1="b" version1="1". Save replaces
    /// any earlier file.
    /// </summary>
    public static void CreateXML(string filename, Dictionary<string, int> files) 
    {
        XmlDocument xmlDoc = new XmlDocument();
        XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "unicode", null);
        xmlDoc.AppendChild(xmlDeclaration);

        XmlElement root = xmlDoc.CreateElement(string.Empty, "UpdateFile", string.Empty);
        xmlDoc.AppendChild(root);
        
        XmlElement element_Res = xmlDoc.CreateElement(string.Empty, "ResPath", string.Empty);
        element_Res.SetAttribute("ResSize", files.Count.ToString());
        int count = 0;
        foreach (var file in files)
        {
            element_Res.SetAttribute("path" + count.ToString(), file.Key);
            element_Res.SetAttribute("version" + count.ToString(), file.Value.ToString());
            count++;
        }
        root.AppendChild(element_Res);
        xmlDoc.Save(Application.persistentDataPath + "//" + filename);
    }

    public static Dictionary<string, int> LoadXML(string filename)
    {
        if (!File.Exists(Application.persistentDataPath + "/" + filename))
        {
            return null;
        }
        
        Dictionary<string, int> dict = new Dictionary<string, int>();
        XmlDocument XmlDoc = new XmlDocument();
        // With no resolver, external DTDs or entities referenced by the file are not fetched.
        XmlDoc.XmlResolver = null;
        XmlDoc.Load(Application.persistentDataPath + "//" + filename);
        
        XmlNode nodeRes = XmlDoc.SelectSingleNode("UpdateFile").SelectSingleNode("ResPath");
        // ResSize sets how many pairs are read; a missing or non-numeric attribute throws, and
        // nothing here catches it.
        int size = int.Parse(nodeRes.Attributes["ResSize"].Value);
        for (int i = 0; i < size; i++)
        {
            string file = nodeRes.Attributes["path" + i.ToString()].Value;
            int version = int.Parse(nodeRes.Attributes["version" + i.ToString()].Value);
            // Indexer assignment, so a path listed twice keeps its later version.
            dict[file] = version;
        }
        return dict;
    }
}
