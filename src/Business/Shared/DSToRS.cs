using System;
using System.Data;

namespace Sage.Business.Shared
{
    /// <summary>
    /// Converts DataTables into ADO recordsets for COM callers.
    /// </summary>
    public class DSToRS
    {
        /// <summary>
        /// One field per column and one record per row, values copied; the recordset is left on
        /// its first record. DBName names the messaging application the data came from.
        /// </summary>
        [CLSCompliant(false)]
        public static ADODB.Recordset GetADORS(DataTable dtData, string DBName)
        {
            ADODB.Recordset rs = new ADODB.Recordset();

            foreach (DataColumn dc in dtData.Columns)
            {
                rs.Fields.Append(dc.ColumnName, ADODB.DataTypeEnum.adVariant);
            }
            rs.Open();
            foreach (DataRow dr in dtData.Rows)
            {
                rs.AddNew();
                for (int i = 0; i < dtData.Columns.Count; i++)
                {
                    rs.Fields[i].Value = dr[i];
                }
                rs.Update();
            }
            rs.MoveFirst();
            return rs;
        }
    }
}
