using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// One row of a config table: the cells of one line, read by column name.
/// </summary>
public class ResourceRow
{
    private readonly Dictionary<string, int> columns_;
    private readonly string[] cells_;

    public ResourceRow(Dictionary<string, int> columns, string[] cells)
    {
        columns_ = columns;
        cells_ = cells;
    }

    /// <summary>
    /// Returns an empty string for a column the table does not have or a cell the line lacks.
    /// </summary>
    public string GetPropertyValue(string col_name)
    {
        int index;
        if (col_name == null || !columns_.TryGetValue(col_name, out index) || index >= cells_.Length)
            return string.Empty;
        return cells_[index];
    }
}

/// <summary>
/// A config table file: tab-separated text in UTF-8, named {table_name}.txt under path. The first
/// line names the columns; each further line is one row. Rows are kept in file order and, by the
/// number in their first column (the ID), in objs_.
/// </summary>
public class ResourceUtil
{
    public const string Extension = ".txt";

    protected string path_;
    protected string table_name_;
    protected Dictionary<string, int> columns_ = new Dictionary<string, int>();
    protected List<ResourceRow> rows_ = new List<ResourceRow>();
    protected Dictionary<int, ResourceRow> objs_ = new Dictionary<int, ResourceRow>();
    private string[] lines_;

    public ResourceUtil(string path, string table_name, bool read_all)
    {
        path_ = path;
        table_name_ = table_name;
        string file = Path.Combine(path, table_name + Extension);
        lines_ = File.ReadAllLines(file, Encoding.UTF8);
        if (lines_.Length > 0)
        {
            string[] names = lines_[0].Split('\t');
            for (int i = 0; i < names.Length; ++i)
            {
                string name = names[i].Trim();
                if (name.Length > 0 && !columns_.ContainsKey(name))
                    columns_.Add(name, i);
            }
        }
        if (read_all)
            ReaderAll();
    }

    public string TableName { get { return table_name_; } }

    /// <summary>
    /// Reads every line after the header. Blank lines are skipped; a later row with the same ID
    /// replaces the earlier one in objs_.
    /// </summary>
    public void ReaderAll()
    {
        rows_.Clear();
        objs_.Clear();
        for (int i = 1; i < lines_.Length; ++i)
        {
            string line = lines_[i].TrimEnd('\r');
            if (line.Trim().Length == 0)
                continue;
            ResourceRow row = new ResourceRow(columns_, line.Split('\t'));
            rows_.Add(row);
            int id;
            string first = line.Split('\t')[0];
            if (int.TryParse(first, out id))
                objs_[id] = row;
        }
    }
}

/// <summary>
/// Walks the rows of a table one by one; GetValueByCol reads the current row.
/// </summary>
public class ResourceUtilReader : ResourceUtil
{
    private int current_ = -1;

    public ResourceUtilReader(string path, string table_name)
        : base(path, table_name, true)
    {
    }

    /// <summary>
    /// Moves to the next row; false after the last one.
    /// </summary>
    public bool Read()
    {
        if (current_ + 1 >= rows_.Count)
            return false;
        ++current_;
        return true;
    }

    public string GetValueByCol(string col_name)
    {
        if (current_ < 0 || current_ >= rows_.Count)
            return string.Empty;
        return rows_[current_].GetPropertyValue(col_name);
    }
}
