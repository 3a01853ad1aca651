// Stands in for the game server: the settings it takes from the game's misc table
// (MiscReference.txt, found as ItemTable finds its table): the object_json of the row named as the
// GameConfig member, read into the game's own config class as the client reads it, or the
// misc_conf list of the row with an id the code names.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStandIn
{
    public static class MiscRows
    {
        const string FileName = "MiscReference.txt";

        /// <summary>The row named name as a T; a new T (every limit 0) when there is none.</summary>
        public static T Get<T>(string name) where T : new()
        {
            string file = ItemTable.FindFile(FileName);
            string[] lines = file == null ? new string[0] : File.ReadAllLines(file);
            if (lines.Length > 0)
            {
                List<string> header = new List<string>(lines[0].Split('\t'));
                int at = header.IndexOf("Name"), json = header.IndexOf("object_json");
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] cols = lines[i].Split('\t');
                    if (at >= 0 && json >= 0 && cols.Length > json && cols[at] == name && cols[json].Length > 0)
                        return LitJson.JsonMapper.ToObject<T>(cols[json]);
                }
            }
            Console.WriteLine("GameServer: no misc row " + name + " found");
            return new T();
        }

        /// <summary>The misc_conf list of the row id (empty when there is none).</summary>
        public static MiscConfig[] Conf(int id)
        {
            string file = ItemTable.FindFile(FileName);
            string[] lines = file == null ? new string[0] : File.ReadAllLines(file);
            if (lines.Length > 0)
            {
                List<string> header = new List<string>(lines[0].Split('\t'));
                int at = header.IndexOf("ID"), conf = header.IndexOf("misc_conf");
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] cols = lines[i].Split('\t');
                    if (conf >= 0 && cols.Length > conf && ItemTable.Int(cols, at) == id && cols[conf].Length > 0)
                        return (MiscConfig[])StructListToXML.XMLToArray(cols[conf], typeof(MiscConfig[]));
                }
            }
            Console.WriteLine("GameServer: no misc row " + id + " found");
            return new MiscConfig[0];
        }
    }
}
