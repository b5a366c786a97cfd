using System;
using System.Data;
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps a group to and from its record: AXGRPID, AXACTIV.
    /// </summary>
    public class PRAatrixGroupDataMapper : IDataMapper<PRAatrixGroup>
    {
        public void ToRecord(PRAatrixGroup data, DataRow record)
        {
            record["AXGRPID"] = data.AatrixGroupId;
            record["AXACTIV"] = data.GroupIsActive;
        }

        public void FromRecord(DataRow record, PRAatrixGroup data)
        {
            data.AatrixGroupId = record["AXGRPID"].ToString();
            data.GroupIsActive = !record.IsNull("AXACTIV") && Convert.ToBoolean(record["AXACTIV"]);
        }
    }

    /// <summary>
    /// Maps a group item to and from its record: AIGRPID, AIPRID.
    /// </summary>
    public class PRAatrixGroupItemDataMapper : IDataMapper<PRAatrixGroupItem>
    {
        public void ToRecord(PRAatrixGroupItem data, DataRow record)
        {
            record["AIGRPID"] = data.AatrixGroupId;
            record["AIPRID"] = data.PRItemId;
        }

        public void FromRecord(DataRow record, PRAatrixGroupItem data)
        {
            data.AatrixGroupId = record["AIGRPID"].ToString();
            data.PRItemId = record["AIPRID"].ToString();
        }
    }

    /// <summary>
    /// Maps the settings header to and from its record: every column, by field name.
    /// </summary>
    public class PREFTSettingsDataMapper : IDataMapper<PREFTSettings>
    {
        public void ToRecord(PREFTSettings data, DataRow record)
        {
            foreach (DataColumn column in record.Table.Columns)
            {
                record[column] = data[column.ColumnName] ?? DBNull.Value;
            }
        }

        public void FromRecord(DataRow record, PREFTSettings data)
        {
            foreach (DataColumn column in record.Table.Columns)
            {
                data[column.ColumnName] = record.IsNull(column) ? null : record[column];
            }
        }
    }
}
