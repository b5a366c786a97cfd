using System;
using System.Data;
using System.IO;
using System.Linq;

// Writes data files in the data-engine stand-in's format: a dictionary and a table per record
// type and header. A field written "*NAME" is a primary-key field.
class DataFile
{
    public readonly DataSet Data = new DataSet("DataFile");
    /// <summary>
    /// Field numbers run on across all the records and headers of one file, so each field gets a
    /// unique FieldNum starting at 1.
    /// </summary>
    int _nextField = 1;

    public DataFile()
    {
        Table("HeadDef", "HeadNum", "Name", "StartField", "NumFields");
        Table("RecordDef", "RecordNum", "Name", "StartField", "NumFields");
        Table("FieldDef", "FieldNum", "FieldName", "FieldType", "NumItems", "NoReport", "PrimaryKeyField");
        Table("ItemAlpha", "FieldNum", "ItemNum", "ItemAbbr", "ItemDesc");
    }

    DataTable Table(string name, params string[] columns)
    {
        DataTable table = Data.Tables.Add(name);
        foreach (string column in columns)
        {
            table.Columns.Add(column);
        }
        return table;
    }

    DataTable Define(string definitions, int number, string name, string[] fields)
    {
        // StartField is the number of the first field and NumFields the count, so each definition
        // covers a run of consecutive field numbers: a 3-field record defined after a 2-field one
        // starts at 3.
        Data.Tables[definitions].Rows.Add(number, name, _nextField, fields.Length);
        foreach (string field in fields)
        {
            // Each field starts as an alpha field with no items; the leading * only sets
            // PrimaryKeyField and is removed from the name.
            Data.Tables["FieldDef"].Rows.Add(_nextField++, field.TrimStart('*'), "X_ALPHA", 0, false, field.StartsWith("*"));
        }
        // The row table's columns use the names without the *, in field order.
        return Table(name, fields.Select(f => f.TrimStart('*')).ToArray());
    }

    public DataTable Record(int number, string name, params string[] fields)
    {
        return Define("RecordDef", number, name, fields);
    }

    public DataTable Header(int number, string name, params string[] fields)
    {
        return Define("HeadDef", number, name, fields);
    }

    /// <summary>
    /// Makes a field a pick list of "ABBR=Description" items, numbered from 1.
    /// </summary>
    public DataFile List(string field, bool noReport, params string[] items)
    {
        // Takes the first field of that name, so if a name is defined twice in one file only its
        // first definition changes; a name that was never defined throws.
        DataRow definition = Data.Tables["FieldDef"].Select("FieldName = '" + field + "'")[0];
        definition["FieldType"] = "X_LIST";
        definition["NumItems"] = items.Length;
        definition["NoReport"] = noReport;
        for (int i = 0; i < items.Length; i++)
        {
            // Part 0 is the abbreviation and part 1 the description, so a description containing
            // '=' is cut off at that sign.
            string[] parts = items[i].Split('=');
            Data.Tables["ItemAlpha"].Rows.Add(definition["FieldNum"], i + 1, parts[0], parts[1]);
        }
        return this;
    }

    public string Save(string folder, string file)
    {
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, file);
        Data.WriteXml(path, XmlWriteMode.WriteSchema);
        return path;
    }

    public static short Open(string path)
    {
        // The opener takes the folder with a trailing separator and the bare file name.
        return new Sage.Data.CRE.FileOpenerUtility().OpenDataFileWithPath(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar, Path.GetFileName(path));
    }
}
