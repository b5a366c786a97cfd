// Stand-in for the suite's data engine (Sage.Data.CRE, Sage.Data.CRE.Transactional,
// Sage.Data.MetaData), a host that can't be had. A data file is one DataSet XML file (written with
// its schema) holding:
//   HeadDef (HeadNum, Name, StartField, NumFields) and RecordDef (RecordNum, Name, StartField,
//   NumFields): the header and record definitions, Name naming the table that holds their data;
//   FieldDef (FieldNum, then a column per FieldDef member that the file sets, such as FieldName,
//   FieldType, NumItems, NoReport, PrimaryKeyField); ItemAlpha (FieldNum, ItemNum, ItemAbbr,
//   ItemDesc): the pick-list items;
//   one table per record type and header, its columns the field names.
// Records are kept in key order (key 0: the record's primary-key fields in field order), and each
// write is saved to the file. There is one user: locks and row-level security are kept as state
// and change nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Sage.Data.CRE.Transactional;

namespace Sage.Data.CRE
{
    public class DataConflictWithObjectException : Exception
    {
        public DataConflictWithObjectException(string message, object conflictObject) : base(message)
        {
            ConflictObject = conflictObject;
        }

        public object ConflictObject { get; private set; }
    }

    public class CRESession
    {
        public string CompanyDataFolder { get; set; }
    }

    /// <summary>
    /// The host's session; the host sets its company data folder.
    /// </summary>
    public static class CRESessionFactory
    {
        private static readonly CRESession Session = new CRESession();

        public static CRESession GetCRESession()
        {
            return Session;
        }
    }

    public class OpenDataFile
    {
        internal OpenDataFile(string path)
        {
            Path = path;
            Data = new DataSet();
            Data.ReadXml(path, XmlReadMode.ReadSchema);
            Data.AcceptChanges();
        }

        public string Path { get; private set; }
        public DataSet Data { get; private set; }
        public ArrayList RowLevelSecurity { get; internal set; }

        internal void Save()
        {
            Data.AcceptChanges();
            Data.WriteXml(Path, XmlWriteMode.WriteSchema);
        }
    }

    public class FileOpenerUtility
    {
        public const int StatusFileNotFound = 12;

        private static readonly Dictionary<short, OpenDataFile> OpenFiles = new Dictionary<short, OpenDataFile>();
        private static short _lastFileNum;
        private int _status;

        public static OpenDataFile GetOpenFile(int fileNum)
        {
            OpenDataFile file;
            if (!OpenFiles.TryGetValue((short)fileNum, out file))
            {
                throw new DataException("Data file " + fileNum + " is not open.");
            }
            return file;
        }

        /// <summary>
        /// Opens the file (the directory ends in a separator) and returns its number, or 0 when it
        /// can't be opened; XioStatus then tells why.
        /// </summary>
        public short OpenDataFileWithPath(string directory, string file)
        {
            string path = directory + file;
            if (!File.Exists(path))
            {
                _status = StatusFileNotFound;
                return 0;
            }
            lock (OpenFiles)
            {
                OpenFiles[++_lastFileNum] = new OpenDataFile(path);
                _status = 0;
                return _lastFileNum;
            }
        }

        public int XioStatus()
        {
            return _status;
        }

        public void CloseDataFile(int fileNum)
        {
            lock (OpenFiles)
            {
                OpenFiles.Remove((short)fileNum);
            }
        }
    }
}

namespace Sage.Data.MetaData
{
    public interface IAlphaListItem
    {
    }

    public interface IDataField
    {
        bool AllowDBNull { get; }
        bool AlphaCapitals { get; }
        bool AlphaChoice { get; }
        bool AlphaOperatorStamp { get; }
        bool AlphaRightJustify { get; }
        bool AlphaSwitchName { get; }
        int AlphaTextType { get; }
        bool AuditRequired { get; }
        string BaseCatalogName { get; }
        string BaseColumnName { get; }
        string BaseSchemaName { get; }
        string BaseTableName { get; }
        int Bytes { get; }
        int ClassNum { get; }
        int ClassType { get; }
        string ColumnDescription { get; }
        string ColumnName { get; }
        int ColumnOrdinal { get; }
        int ColumnSize { get; }
        int CorrespondenceCode { get; }
        int CountryCode { get; }
        bool CustomField { get; }
        Type DataType { get; }
        bool DateMonthYear { get; }
        bool DateStamp { get; }
        int DefaultWidth { get; }
        int DescriptionBreak { get; }
        bool Encrypted { get; }
        Guid EntityId { get; }
        bool ExtendedEditionOnly { get; }
        string FieldDescription { get; }
        int FieldId { get; }
        int FieldLength { get; }
        string FieldName { get; }
        string FieldType { get; }
        int FileId { get; }
        bool Formatted { get; }
        int InitialValue { get; }
        bool IsKeyColumn { get; }
        DataSet ListData { get; }
        int MinHeadWidth { get; }
        bool Miscellaneous { get; }
        bool NoDelete { get; }
        bool NoReport { get; }
        int NumItems { get; }
        bool NumericCommas { get; }
        int NumericDecimalPlaces { get; }
        bool NumericNonZero { get; }
        bool NumericPercent { get; }
        bool NumericPrintZero { get; }
        int NumericScale { get; }
        bool NumericSigned { get; }
        int NumericSuppressPlaces { get; }
        bool NumericTotal { get; }
        int OdbcOptions { get; }
        bool PluralDescription { get; }
        bool PrimaryKeyField { get; }
        DbType ProviderType { get; }
        bool Required { get; }
        int SectionNumber { get; }
        int SortFlag { get; }
        bool TimeElapsed { get; }
        bool TimeStamp { get; }
        bool Verify { get; }
        IAlphaListItem this[string Abbr] { get; }
    }
}

namespace Sage.Data.CRE.Transactional
{
    public enum CursorMode
    {
        Browse
    }

    public class DataFolder
    {
        public DataFolder(string path, CursorMode mode, string user, string password)
        {
            Path = path;
            Mode = mode;
        }

        public string Path { get; private set; }
        public CursorMode Mode { get; private set; }
    }

    /// <summary>
    /// How a record's or header's data maps to and from a domain object.
    /// </summary>
    public interface IDataMapper<T>
    {
        void ToRecord(T data, DataRow record);
        void FromRecord(DataRow record, T data);
    }

    /// <summary>
    /// A definition row of the file's dictionary, read by column name; a column the file lacks
    /// reads as the type's default.
    /// </summary>
    public abstract class DictionaryRow
    {
        private readonly DataRow _row;

        protected DictionaryRow(DataRow row)
        {
            _row = row;
        }

        protected T Get<T>(string column)
        {
            if (!_row.Table.Columns.Contains(column) || _row.IsNull(column))
            {
                return default(T);
            }
            return (T)Convert.ChangeType(_row[column], typeof(T));
        }

        public string Name { get { return Get<string>("Name"); } }
        public int StartField { get { return Get<int>("StartField"); } }
        public int NumFields { get { return Get<int>("NumFields"); } }
    }

    public class HeadDef : DictionaryRow
    {
        internal HeadDef(DataRow row) : base(row) { }
    }

    public class RecordDef : DictionaryRow
    {
        internal RecordDef(DataRow row) : base(row) { }
    }

    public class FieldDef : DictionaryRow
    {
        internal FieldDef(DataRow row) : base(row) { }

        public bool AlphaCapitals { get { return Get<bool>("AlphaCapitals"); } }
        public bool AlphaChoice { get { return Get<bool>("AlphaChoice"); } }
        public bool AlphaOperatorStamp { get { return Get<bool>("AlphaOperatorStamp"); } }
        public bool AlphaRightJustify { get { return Get<bool>("AlphaRightJustify"); } }
        public bool AlphaSwitchName { get { return Get<bool>("AlphaSwitchName"); } }
        public int AlphaTextType { get { return Get<int>("AlphaTextType"); } }
        public bool AuditRequired { get { return Get<bool>("AuditRequired"); } }
        public int Bytes { get { return Get<int>("Bytes"); } }
        public int ClassNum { get { return Get<int>("ClassNum"); } }
        public int ClassType { get { return Get<int>("ClassType"); } }
        public int CorrespondenceCode { get { return Get<int>("CorrespondenceCode"); } }
        public int CountryCode { get { return Get<int>("CountryCode"); } }
        public bool CustomField { get { return Get<bool>("CustomField"); } }
        public Type DataType { get { return Type.GetType(Get<string>("DataType") ?? "System.String"); } }
        public bool DateMonthYear { get { return Get<bool>("DateMonthYear"); } }
        public bool DateStamp { get { return Get<bool>("DateStamp"); } }
        public int DefaultWidth { get { return Get<int>("DefaultWidth"); } }
        public int DescriptionBreak { get { return Get<int>("DescriptionBreak"); } }
        public bool Encrypted { get { return Get<bool>("Encrypted"); } }
        public bool ExtendedEditionOnly { get { return Get<bool>("ExtendedEditionOnly"); } }
        public string FieldDescription { get { return Get<string>("FieldDescription"); } }
        public int FieldId { get { return Get<int>("FieldId"); } }
        public int FieldLength { get { return Get<int>("FieldLength"); } }
        public string FieldName { get { return Get<string>("FieldName"); } }
        public string FieldType { get { return Get<string>("FieldType"); } }
        public int FileId { get { return Get<int>("FileId"); } }
        public bool Formatted { get { return Get<bool>("Formatted"); } }
        public int InitialValue { get { return Get<int>("InitialValue"); } }
        public int MinHeadWidth { get { return Get<int>("MinHeadWidth"); } }
        public bool Miscellaneous { get { return Get<bool>("Miscellaneous"); } }
        public bool NoDelete { get { return Get<bool>("NoDelete"); } }
        public bool NoReport { get { return Get<bool>("NoReport"); } }
        public int NumItems { get { return Get<int>("NumItems"); } }
        public bool NumericCommas { get { return Get<bool>("NumericCommas"); } }
        public int NumericDecimalPlaces { get { return Get<int>("NumericDecimalPlaces"); } }
        public bool NumericNonZero { get { return Get<bool>("NumericNonZero"); } }
        public bool NumericPercent { get { return Get<bool>("NumericPercent"); } }
        public bool NumericPrintZero { get { return Get<bool>("NumericPrintZero"); } }
        public bool NumericSigned { get { return Get<bool>("NumericSigned"); } }
        public int NumericSuppressPlaces { get { return Get<int>("NumericSuppressPlaces"); } }
        public bool NumericTotal { get { return Get<bool>("NumericTotal"); } }
        public int OdbcOptions { get { return Get<int>("OdbcOptions"); } }
        public bool PluralDescription { get { return Get<bool>("PluralDescription"); } }
        public bool PrimaryKeyField { get { return Get<bool>("PrimaryKeyField"); } }
        public bool Required { get { return Get<bool>("Required"); } }
        public int SectionNumber { get { return Get<int>("SectionNumber"); } }
        public int SortFlag { get { return Get<int>("SortFlag"); } }
        public bool TimeElapsed { get { return Get<bool>("TimeElapsed"); } }
        public bool TimeStamp { get { return Get<bool>("TimeStamp"); } }
        public bool Verify { get { return Get<bool>("Verify"); } }
    }

    public class ItemAlpha : Sage.Data.MetaData.IAlphaListItem
    {
        public int ItemID { get; set; }
        public string ItemAbbr { get; set; }
        public string ItemDesc { get; set; }
    }

    public class XioDictionary
    {
        private readonly DataSet _data;

        public XioDictionary(DataFolder folder, int fileNum)
        {
            _data = FileOpenerUtility.GetOpenFile(fileNum).Data;
        }

        private DataRow Definition(string table, string keyColumn, int number)
        {
            DataRow row = _data.Tables.Contains(table)
                ? _data.Tables[table].Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToInt32(r[keyColumn]) == number)
                : null;
            if (row == null)
            {
                throw new DataException(table + " " + number + " is not in the data dictionary.");
            }
            return row;
        }

        public HeadDef GetHeadDef(int headNum)
        {
            return new HeadDef(Definition("HeadDef", "HeadNum", headNum));
        }

        public RecordDef GetRecordDef(int recordNum)
        {
            return new RecordDef(Definition("RecordDef", "RecordNum", recordNum));
        }

        public FieldDef GetFieldDef(int fieldNum)
        {
            return new FieldDef(Definition("FieldDef", "FieldNum", fieldNum));
        }

        public ItemAlpha GetItemAlpha(int fieldNum, int itemNum)
        {
            DataRow row = _data.Tables["ItemAlpha"].Rows.Cast<DataRow>().FirstOrDefault(
                r => Convert.ToInt32(r["FieldNum"]) == fieldNum && Convert.ToInt32(r["ItemNum"]) == itemNum);
            if (row == null)
            {
                throw new DataException("Item " + itemNum + " of field " + fieldNum + " is not in the data dictionary.");
            }
            return new ItemAlpha { ItemID = itemNum, ItemAbbr = row["ItemAbbr"].ToString(), ItemDesc = row["ItemDesc"].ToString() };
        }

        /// <summary>
        /// The primary-key field names among the given fields, in field order.
        /// </summary>
        internal string[] KeyFields(int startField, int numFields)
        {
            return Enumerable.Range(startField, numFields).Select(GetFieldDef)
                .Where(f => f.PrimaryKeyField).Select(f => f.FieldName).ToArray();
        }
    }

    public class XioRecord
    {
        private readonly OpenDataFile _file;

        public XioRecord(DataFolder folder, int fileNum, int recordNum, XioDictionary dictionary)
        {
            _file = FileOpenerUtility.GetOpenFile(fileNum);
            dictionary.GetRecordDef(recordNum);
        }

        public void EnableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            _file.RowLevelSecurity = listOfFileAndAuthNumbers;
        }

        public void DisableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            _file.RowLevelSecurity = null;
        }
    }

    public class GenericHeader<T> where T : class
    {
        private readonly DataTable _table;
        private readonly IDataMapper<T> _mapper;

        public GenericHeader(int fileNum, DataFolder folder, int headerNum, IDataMapper<T> mapper)
        {
            _table = FileOpenerUtility.GetOpenFile(fileNum).Data.Tables[new XioDictionary(folder, fileNum).GetHeadDef(headerNum).Name];
            _mapper = mapper;
        }

        public T Data { get; set; }

        public bool FetchCurrent(bool lockRecord)
        {
            if (_table == null || _table.Rows.Count == 0)
            {
                return false;
            }
            _mapper.FromRecord(_table.Rows[0], Data);
            return true;
        }
    }

    public class GenericRecord<T> where T : class
    {
        private readonly OpenDataFile _file;
        private readonly DataTable _table;
        private readonly string[] _keys;
        private readonly IDataMapper<T> _mapper;
        private DataRow _current;

        public GenericRecord(int fileNum, DataFolder folder, int recordNum, IDataMapper<T> mapper)
        {
            _file = FileOpenerUtility.GetOpenFile(fileNum);
            XioDictionary dictionary = new XioDictionary(folder, fileNum);
            RecordDef record = dictionary.GetRecordDef(recordNum);
            _table = _file.Data.Tables[record.Name];
            _keys = dictionary.KeyFields(record.StartField, record.NumFields);
            _mapper = mapper;
        }

        public T Data { get; set; }

        public bool FetchEQ(int keyIndex, bool lockRecord)
        {
            DataRow probe = Probe(keyIndex);
            return Load(Sorted().FirstOrDefault(r => Compare(r, probe) == 0));
        }

        public bool FetchGE(int keyIndex, bool lockRecord)
        {
            DataRow probe = Probe(keyIndex);
            return Load(Sorted().FirstOrDefault(r => Compare(r, probe) >= 0));
        }

        public bool FetchFirst(int keyIndex, bool lockRecord)
        {
            Probe(keyIndex);
            return Load(Sorted().FirstOrDefault());
        }

        public bool FetchNext(int keyIndex, bool lockRecord)
        {
            DataRow previous = _current;
            return previous != null && Load(Sorted().FirstOrDefault(r => Compare(r, previous) > 0));
        }

        /// <summary>
        /// Adds Data as a new record; false when its key is taken.
        /// </summary>
        public bool Insert()
        {
            DataRow row = _table.NewRow();
            _mapper.ToRecord(Data, row);
            if (_table.Rows.Cast<DataRow>().Any(r => Compare(r, row) == 0))
            {
                return false;
            }
            _table.Rows.Add(row);
            _file.Save();
            _current = row;
            return true;
        }

        /// <summary>
        /// Writes Data over the record fetched last.
        /// </summary>
        public bool Update()
        {
            if (_current == null)
            {
                return false;
            }
            _mapper.ToRecord(Data, _current);
            _file.Save();
            return true;
        }

        public bool Delete()
        {
            if (_current == null)
            {
                return false;
            }
            _current.Delete();
            _current = null;
            _file.Save();
            return true;
        }

        private DataRow Probe(int keyIndex)
        {
            if (keyIndex != 0)
            {
                throw new ArgumentOutOfRangeException("keyIndex", "Only key 0, the primary key, is kept.");
            }
            DataRow probe = _table.NewRow();
            _mapper.ToRecord(Data, probe);
            return probe;
        }

        private bool Load(DataRow row)
        {
            _current = row;
            if (row != null)
            {
                _mapper.FromRecord(row, Data);
            }
            return row != null;
        }

        private IEnumerable<DataRow> Sorted()
        {
            List<DataRow> rows = _table.Rows.Cast<DataRow>().ToList();
            rows.Sort(Compare);
            return rows;
        }

        private int Compare(DataRow x, DataRow y)
        {
            foreach (string key in _keys)
            {
                object a = x[key];
                object b = y[key];
                int result = a is DBNull || b is DBNull ? (a is DBNull ? 0 : 1) - (b is DBNull ? 0 : 1)
                    : a is string || b is string ? string.CompareOrdinal(a.ToString(), b.ToString())
                    : Comparer.Default.Compare(a, b);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
