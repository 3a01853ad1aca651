// Stands in for the game server's copy of the game's config: the rows of the misc table
// (MiscReference.txt, found as ItemTable finds its table) that hold a config of GameConfig, each
// read from its object_json under its Name, as the client's MiscReference reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServerStandIn
{
    public class MiscTable
    {
        const string FileName = "MiscReference.txt";

        readonly Dictionary<string, JsonElement> configs_ = new Dictionary<string, JsonElement>();

        /// <summary>The config of that name; an empty object when the table has none.</summary>
        public JsonElement Get(string name)
        {
            JsonElement config;
            return configs_.TryGetValue(name, out config) ? config : JsonDocument.Parse("{}").RootElement;
        }

        /// <summary>The whole number member of the config (0 when absent).</summary>
        public int Int(string name, string member)
        {
            JsonElement v;
            return Get(name).TryGetProperty(member, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        }

        public static MiscTable Load()
        {
            MiscTable table = new MiscTable();
            string file = ItemTable.FindFile(FileName);
            if (file == null)
            {
                Console.WriteLine("GameServer: no " + FileName + " found; no config is known");
                return table;
            }
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
                return table;
            List<string> header = new List<string>(lines[0].Split('\t'));
            int name = header.IndexOf("Name"), json = header.IndexOf("object_json");
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split('\t');
                if (name < 0 || json < 0 || cols.Length <= json || cols[json].Length == 0)
                    continue;
                try
                {
                    table.configs_[cols[name]] = JsonDocument.Parse(cols[json]).RootElement;
                }
                catch (JsonException)
                {
                    Console.WriteLine("GameServer: the config " + cols[name] + " of " + FileName + " does not read");
                }
            }
            return table;
        }
    }
}
