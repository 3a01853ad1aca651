// Stands in for the game server: the welfare state it keeps per role (gifts taken, rewards
// claimed, the money tree's shakes of the day) and the game's misc table (MiscReference.txt, which
// the client reads into GameConfig), from which the welfare answers take their costs, limits and
// awards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Xml.Linq;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The levels whose level gift the role has taken.</summary>
        public List<int> LevelGifts { get; set; } = new List<int>();
        /// <summary>The gift card codes the role has used.</summary>
        public List<string> UsedCards { get; set; } = new List<string>();
        /// <summary>Activity id to the times entered (the money tree: shaken) on ActivityDay.</summary>
        public Dictionary<int, int> ActivityEnters { get; set; } = new Dictionary<int, int>();
        /// <summary>The day (UTC, days since 1970) of ActivityEnters.</summary>
        public int ActivityDay { get; set; }
        /// <summary>Hours away not yet exchanged for experience.</summary>
        public int OfflineHours { get; set; }
        /// <summary>The amount spent in the store, in all.</summary>
        public int Spent { get; set; }
        /// <summary>Activity option (the client's ActiveOptionType) to today's count, of ActiveDay.</summary>
        public Dictionary<int, int> ActiveCounts { get; set; } = new Dictionary<int, int>();
        /// <summary>The activity points used today for rewards, of ActiveDay.</summary>
        public int ActiveUsed { get; set; }
        public int ActiveDay { get; set; }
        /// <summary>The cost_amount tiers taken.</summary>
        public List<int> ConsumeAwards { get; set; } = new List<int>();
        /// <summary>The level fund bought (its type); 0: none.</summary>
        public int LevelFund { get; set; }
        /// <summary>The steps of the level fund taken: bit n-1 for step n.</summary>
        public int LevelFundFlags { get; set; }
        /// <summary>The hot tiers taken, by tl_common_config's list (fightval, soullevelup, equipval): bit n-1 for tier n.</summary>
        public Dictionary<string, int> HotFlags { get; set; } = new Dictionary<string, int>();
        /// <summary>The online gifts taken.</summary>
        public int OnlineGifts { get; set; }
        /// <summary>Unix seconds when the next online gift may be taken.</summary>
        public uint OnlineGiftReady { get; set; }
    }

    /// <summary>
    /// The misc table (MiscReference.txt, found as ItemTable finds its table): the object_json of
    /// each named row and the misc_conf rows of each id, as the client's MiscReference reads them.
    /// </summary>
    public class MiscTable
    {
        const string FileName = "MiscReference.txt";

        readonly Dictionary<string, JsonElement> json_ = new Dictionary<string, JsonElement>();
        readonly Dictionary<int, List<Dictionary<string, int>>> conf_ = new Dictionary<int, List<Dictionary<string, int>>>();

        /// <summary>The object_json of the row of that name; an undefined element when there is none.</summary>
        public JsonElement Json(string name)
        {
            JsonElement e;
            return json_.TryGetValue(name, out e) ? e : default(JsonElement);
        }

        /// <summary>The misc_conf rows of that id (each its p1, p2, ... by name); empty when there are none.</summary>
        public List<Dictionary<string, int>> Conf(int id)
        {
            List<Dictionary<string, int>> rows;
            return conf_.TryGetValue(id, out rows) ? rows : new List<Dictionary<string, int>>();
        }

        public static MiscTable Load()
        {
            MiscTable table = new MiscTable();
            string file = ItemTable.FindFile(FileName);
            if (file == null)
                return table;
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
                return table;
            List<string> header = new List<string>(lines[0].Split('\t'));
            int id = header.IndexOf("ID"), name = header.IndexOf("Name"), json = header.IndexOf("object_json"), conf = header.IndexOf("misc_conf");
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split('\t');
                try
                {
                    if (json >= 0 && json < cols.Length && cols[json].Length > 0)
                        table.json_[cols[name]] = JsonDocument.Parse(cols[json]).RootElement;
                    if (conf >= 0 && conf < cols.Length && cols[conf].Length > 0)
                        table.conf_[ItemTable.Int(cols, id)] = ConfRows(cols[conf]);
                }
                catch (Exception e) when (e is JsonException || e is System.Xml.XmlException)
                {
                    Console.WriteLine("GameServer: misc row " + cols[id] + " is not read: " + e.Message);
                }
            }
            return table;
        }

        /// <summary>The rows of a misc_conf cell (an ArrayOfMiscConfig), each its whole-number cells by name.</summary>
        static List<Dictionary<string, int>> ConfRows(string xml)
        {
            List<Dictionary<string, int>> rows = new List<Dictionary<string, int>>();
            foreach (XElement one in XElement.Parse(xml).Elements())
            {
                Dictionary<string, int> row = new Dictionary<string, int>();
                foreach (XElement cell in one.Elements())
                {
                    int v;
                    if (int.TryParse(cell.Value, out v))
                        row[cell.Name.LocalName] = v;
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>The whole number of a member (0 when absent).</summary>
        public static int Int(JsonElement e, string member)
        {
            JsonElement v;
            return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(member, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        }

        /// <summary>The elements of an array member (none when absent).</summary>
        public static List<JsonElement> Array(JsonElement e, string member)
        {
            List<JsonElement> list = new List<JsonElement>();
            JsonElement v;
            if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(member, out v) && v.ValueKind == JsonValueKind.Array)
                foreach (JsonElement one in v.EnumerateArray())
                    list.Add(one);
            return list;
        }
    }
}
