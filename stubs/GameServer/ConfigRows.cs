// Stands in for the game server's config: the rows of the game's own tables (res/table, found as
// ItemTable finds them), read with the game's own classes, so that the server's costs, limits and
// awards are those the client reads.
using System;
using System.IO;
using LitJson;

namespace GameServerStandIn
{
    public static class ConfigRows
    {
        /// <summary>The misc table's row of that Name (its object_json, read as the client's MiscReference reads it); null when there is none.</summary>
        public static T Misc<T>(string name) where T : class
        {
            string file = ItemTable.FindFile("MiscReference" + ResourceUtil.Extension);
            if (file == null)
                return null;
            ResourceUtilReader reader = new ResourceUtilReader(Path.GetDirectoryName(file), "MiscReference");
            while (reader.Read())
            {
                if (reader.GetValueByCol("Name") == name && reader.GetValueByCol("object_json") != string.Empty)
                    return JsonMapper.ToObject<T>(reader.GetValueByCol("object_json"));
            }
            Console.WriteLine("GameServer: no misc row " + name);
            return null;
        }

        /// <summary>The misc table's misc_conf rows of that ID, read as the client's MiscReference reads them; empty when there are none.</summary>
        public static MiscConfig[] MiscConf(int id)
        {
            string file = ItemTable.FindFile("MiscReference" + ResourceUtil.Extension);
            ResourceUtilReader reader = file == null ? null : new ResourceUtilReader(Path.GetDirectoryName(file), "MiscReference");
            while (reader != null && reader.Read())
            {
                if (reader.GetValueByCol("ID") == id.ToString())
                    return (MiscConfig[])StructListToXML.XMLToArray(reader.GetValueByCol("misc_conf"), StructListToXML.GetStructListType("MiscConfig[]")) ?? new MiscConfig[0];
            }
            return new MiscConfig[0];
        }

        /// <summary>A reference table's rows, loaded by the client's own manager (empty when the table is absent).</summary>
        public static M Table<M, T>() where M : ReferenceManager<T>, new() where T : PropDefine, new()
        {
            M manager = new M();
            string file = ItemTable.FindFile(manager.TableName + ResourceUtil.Extension);
            if (file != null)
                manager.Load(Path.GetDirectoryName(file));
            else
                Console.WriteLine("GameServer: no " + manager.TableName + ResourceUtil.Extension + " found");
            return manager;
        }
    }
}
