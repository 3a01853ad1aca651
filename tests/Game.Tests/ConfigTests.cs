/*
 * Checks that the shipped tab-separated tables under res/table load into the config managers.
 * TableFolder finds that folder by walking up from the test binaries, and LoadShipped loads every
 * table once per process so other test classes can share the filled Global state. The tests read
 * map rows back and turn struct-list XML cells into arrays. They also expect a misc row with an
 * unreadable cell to fail with its ID at the front of the message.
 */
using System.IO;
using Xunit;

public class ConfigTests
{
    // The shipped tables: res/table at the project root.
    internal static string TableFolder()
    {
        string dir = System.AppContext.BaseDirectory;
        // Climbs one parent directory at a time until one holds res/table. Path.GetDirectoryName
        // gives null above the root, and that ends the loop.
        while (dir != null && !Directory.Exists(Path.Combine(dir, "res", "table")))
            dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "res", "table");
    }

    /// <summary>
    /// Set by the first LoadShipped call and never cleared, so every later call in the process
    /// skips the load.
    /// </summary>
    static bool loaded_;

    /// <summary>
    /// Every shipped table, loaded once in this process as the start-up loads them once (the misc
    /// rows register their maps once).
    /// </summary>
    internal static void LoadShipped()
    {
        if (!loaded_)
            ConfigTables.LoadAll(TableFolder());
        loaded_ = true;
    }

    [Fact]
    public void ManagerFillsRowsFromItsTable()
    {
        MapReferenceManager mgr = new MapReferenceManager();
        mgr.Load(TableFolder());
        MapReference map = mgr.GetReference(101);
        Assert.Equal("黄巾副本", map.Name);
        Assert.Equal(10, map.NeedLevelMin);
        // An ID with no row gives null rather than throwing.
        Assert.Null(mgr.GetReference(9999));
    }

    [Fact]
    public void StructListCellBecomesArray()
    {
        System.Type type = StructListToXML.GetStructListType("DropTableConfig[]");
        DropTableConfig[] drops = (DropTableConfig[])StructListToXML.XMLToArray(
            "<ArrayOfDropTableConfig><DropTableConfig><item_ref>1001</item_ref><count>2</count></DropTableConfig></ArrayOfDropTableConfig>", type);
        Assert.Single(drops);
        Assert.Equal(1001, drops[0].item_ref);
        // An empty cell converts to null, not to an empty array.
        Assert.Null(StructListToXML.XMLToArray(string.Empty, type));
    }

    [Fact]
    public void MiscRowWithBadStructListNamesItsId()
    {
        // A fresh folder for each run under the temp path, removed with its contents in finally,
        // so the broken table never sits beside the shipped ones.
        string folder = Path.Combine(Path.GetTempPath(), "ConfigTests_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            File.WriteAllText(Path.Combine(folder, "MiscReference.txt"),
                "ID\tName\tmisc_conf\n7\tbroken\t<ArrayOfMiscConfig><MiscConfig><p1>x</p1></MiscConfig></ArrayOfMiscConfig>\n");
            ResourceUtilReader reader = new ResourceUtilReader(folder, "MiscReference");
            Assert.True(reader.Read());
            // The p1 cell holds x where the shipped rows hold a number (1001 in the last test), so
            // loading must throw, and the message must start with the row's ID.
            System.Exception e = Assert.ThrowsAny<System.Exception>(() => new MiscReference().LoadReference(reader));
            Assert.StartsWith("ID:7 ", e.Message);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void MiscRowsFillGameConfig()
    {
        // Global.config and Global.misc_mgr are filled by the shared process-wide load, not by
        // this test.
        LoadShipped();
        Assert.Equal(10, Global.config.hp_bottle.suits[1].count);
        Assert.Equal(3, Global.config.group_pray.PrayCount);
        Assert.Equal(1001, Global.misc_mgr.GetMiscReference(14).misc_conf[0].p1);
    }
}
