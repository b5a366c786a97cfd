// Stand-in for the suite's query engine (Sage.LiveCode.CodeSpace), a host program that can't be had:
// the types that the payroll stored procedures use, and DataSetDataBridge, a data bridge over a
// DataSet whose tables are the data engine's tables, named by their table IDs.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Sage.LiveCode.CodeSpace
{
    public enum LockAction
    {
        None,
        NONE = None,
        Row,
        Unlock,
        intenttoread
    }

    public enum QueryType
    {
        Update
    }

    public interface IDataBridge
    {
        DataTable ExecuteScan(string tablename, string whereclause, Hashtable parameters, Hashtable selectstatements,
            StringCollection projectedcolumns, Hashtable columnalias, LockAction wantstoupdatewithlock, string comment);

        void ExecuteNonQuery(string tablename, string whereclause, Hashtable parameters, Hashtable updatevalues,
            QueryType querytype, DataTable results, out int recordsaffected);
    }

    public class StoredProcedureException : Exception
    {
        public StoredProcedureException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class StoredProcedureCallAttribute : Attribute
    {
        public StoredProcedureCallAttribute(string call)
        {
            Call = call;
        }

        public string Call { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class StoredProcedureAliasInformationAttribute : Attribute
    {
        public StoredProcedureAliasInformationAttribute(string[] columnaliases, string[] columnnames, string[] tablealiases, string[] tablenames)
        {
            ColumnAliases = columnaliases;
            ColumnNames = columnnames;
            TableAliases = tablealiases;
            TableNames = tablenames;
        }

        public string[] ColumnAliases { get; private set; }
        public string[] ColumnNames { get; private set; }
        public string[] TableAliases { get; private set; }
        public string[] TableNames { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class StoredProcedureColumnsAttribute : Attribute
    {
        public StoredProcedureColumnsAttribute(params string[] columns)
        {
            Columns = columns;
        }

        public string[] Columns { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class StoredProcedureOriginalQueryAttribute : Attribute
    {
        public StoredProcedureOriginalQueryAttribute(string query)
        {
            Query = query;
        }

        public string Query { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class StoredProcedureTableNameAttribute : Attribute
    {
        public StoredProcedureTableNameAttribute(string tablename)
        {
            TableName = tablename;
        }

        public string TableName { get; private set; }
    }

    /// <summary>
    /// A one-user bridge over a DataSet: scans filter and project its tables, updates write into
    /// them. Locks change nothing.
    /// </summary>
    public class DataSetDataBridge : IDataBridge
    {
        private static readonly Regex ParameterToken = new Regex(@"__param\w+");

        public DataSetDataBridge(DataSet data)
        {
            Data = data;
        }

        /// <summary>
        /// Loads the tables from a DataSet XML file (with its schema, as DataSet.WriteXml writes it).
        /// </summary>
        public DataSetDataBridge(string xmlFile)
        {
            Data = new DataSet();
            Data.ReadXml(xmlFile, XmlReadMode.ReadSchema);
        }

        public DataSet Data { get; private set; }

        public DataTable ExecuteScan(string tablename, string whereclause, Hashtable parameters, Hashtable selectstatements,
            StringCollection projectedcolumns, Hashtable columnalias, LockAction wantstoupdatewithlock, string comment)
        {
            DataTable source = Table(tablename, parameters);
            StringCollection names = projectedcolumns;
            if (names.Count == 0)
            {
                names = new StringCollection();
                foreach (DataColumn column in source.Columns)
                {
                    names.Add(column.ColumnName);
                }
            }
            DataTable result = new DataTable(source.TableName);
            foreach (string name in names)
            {
                result.Columns.Add(name, source.Columns[name].DataType);
            }
            foreach (DataRow row in Select(source, whereclause, parameters))
            {
                DataRow copy = result.NewRow();
                foreach (string name in names)
                {
                    copy[name] = row[name];
                }
                result.Rows.Add(copy);
            }
            return result;
        }

        public void ExecuteNonQuery(string tablename, string whereclause, Hashtable parameters, Hashtable updatevalues,
            QueryType querytype, DataTable results, out int recordsaffected)
        {
            DataRow[] rows = Select(Table(tablename, parameters), whereclause, parameters);
            foreach (DataRow row in rows)
            {
                foreach (DictionaryEntry value in updatevalues)
                {
                    row[(string)value.Key] = value.Value ?? DBNull.Value;
                }
            }
            Data.AcceptChanges();
            recordsaffected = rows.Length;
        }

        private DataTable Table(string tablename, Hashtable parameters)
        {
            string name = parameters != null && parameters.ContainsKey(tablename) ? (string)parameters[tablename] : tablename;
            DataTable table = Data.Tables[name];
            if (table == null)
            {
                throw new StoredProcedureException("Table not found: " + name);
            }
            return table;
        }

        private static DataRow[] Select(DataTable table, string whereclause, Hashtable parameters)
        {
            string filter = (whereclause ?? "").Trim();
            if (filter.StartsWith("_RNF_"))
            {
                return new DataRow[0];
            }
            filter = ParameterToken.Replace(filter, match => Literal(parameters[match.Value]));
            return table.Select(filter);
        }

        private static string Literal(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            if (value is DateTime)
            {
                return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (value is string)
            {
                return "'" + ((string)value).Replace("'", "''") + "'";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
