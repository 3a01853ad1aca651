using System;
using UnityEngine;

/// <summary>
/// Loads every config table that Global's managers hold, from one data folder. Start-up calls
/// LoadAll() once; the tables are res/table/{TableName}.txt under the streaming assets folder.
/// The misc table goes first so that GameConfig is set before the other tables.
/// </summary>
public static class ConfigTables
{
    public static string DataFolder
    {
        get { return Application.streamingAssetsPath + "/res/table"; }
    }

    public static void LoadAll()
    {
        LoadAll(DataFolder);
    }

    /// <summary>
    /// A table missing from the folder leaves its manager empty; a table with a bad row throws.
    /// </summary>
    public static void LoadAll(string folder)
    {
        Load(folder, Global.misc_mgr.TableName, Global.misc_mgr.Load);
        Load(folder, Global.item_mgr.TableName, Global.item_mgr.Load);
        Load(folder, Global.role_mgr.TableName, Global.role_mgr.Load);
        Load(folder, Global.sr_mgr.TableName, Global.sr_mgr.Load);
        Load(folder, Global.buff_r_mgr.TableName, Global.buff_r_mgr.Load);
        Load(folder, Global.mapobj_r_mgr.TableName, Global.mapobj_r_mgr.Load);
        Load(folder, Global.mapr_mgr.TableName, Global.mapr_mgr.Load);
        Load(folder, Global.mapobj_config_mgr.TableName, Global.mapobj_config_mgr.Load);
        Load(folder, Global.stars_mgr.TableName, Global.stars_mgr.Load);
        Load(folder, Global.quest_mgr.TableName, Global.quest_mgr.Load);
        Load(folder, Global.soul_mgr.TableName, Global.soul_mgr.Load);
        Load(folder, Global.schedule_mgr.TableName, Global.schedule_mgr.Load);
        Load(folder, Global.activity_mgr.TableName, Global.activity_mgr.Load);
        Load(folder, Global.suit_mgr.TableName, Global.suit_mgr.Load);
        Load(folder, Global.title_mgr.TableName, Global.title_mgr.Load);
        Load(folder, Global.product_mgr.TableName, Global.product_mgr.Load);
        Load(folder, Global.deploy_mgr.TableName, Global.deploy_mgr.Load);
        Load(folder, Global.skybook_mgr.TableName, Global.skybook_mgr.Load);
        Load(folder, Global.question_mgr.TableName, Global.question_mgr.Load);
        Load(folder, Global.godweapon_mgr.TableName, Global.godweapon_mgr.Load);
        Load(folder, ChatNpcPosTable.mgr.TableName, ChatNpcPosTable.mgr.Load);
    }

    private static void Load(string folder, string table, Action<string> load)
    {
        if (!System.IO.File.Exists(System.IO.Path.Combine(folder, table + ResourceUtil.Extension)))
        {
            Debug.Log("config table " + table + " not found in " + folder);
            return;
        }
        load(folder);
    }
}
