/*
 * Checks the stored procedures of the payroll backend against in-memory tables: each test builds a
 * DataSet with Suite.Table, wraps it in a DataSetDataBridge and compares the returned DataSet and
 * affected count with rows worked out by hand. A nested bridge that returns no table covers the
 * empty-source path, and a reflective helper drives the query engine's aggregates over a single
 * decimal column.
 */
using System;
using System.Data;
using System.Linq;
using Sage.Data.CRE.Payroll;
using Sage.LiveCode.CodeSpace;
using Xunit;

public class StoredProcedureTests
{
    [Fact]
    public void FilteredScanBindsParameters()
    {
        var data = new DataSet();
        DataTable pay = Suite.Table(data, "PRM_MASTER_EMPLOYEE_PAY", "EPEMPID", "EPPAYID", "EPAMT", "EPRATE");
        pay.Rows.Add("E1", "SAL", "1000", "1");
        pay.Rows.Add("E1", "HRLY", "20", "1");
        // The apostrophe in this key is what the test exercises: a single match later shows the
        // quote reached the filter intact.
        pay.Rows.Add("O'Neil", "SAL", "2000", "1");
        int affected;
        // Both employee and pay id must match, so the other SAL row (E1) and O'Neil's missing HRLY
        // row leave exactly one result.
        DataSet result = StoredProcedures.spGetEmployeeSalaryAmount("PRM_MASTER_EMPLOYEE_PAY", "O'Neil", "SAL", new DataSetDataBridge(data), out affected);
        Assert.Equal(1, affected);
        Assert.Equal("2000", result.Tables[0].Rows[0]["EPAMT"]);
    }

    [Fact]
    public void TableNamedByParameterReturnsAllRowsOfIt()
    {
        var data = new DataSet();
        // EXTRA is a ninth column the procedure is not expected to return.
        DataTable groups = Suite.Table(data, "PRS_SYSTEM_AATRIX_GROUP", "AXGRPID", "AXGDESC", "AXSTATE", "AXTYPE", "AXEMPID", "AXW2DES", "AXSUBJ", "AXACTIV", "EXTRA");
        groups.Rows.Add("G1", "Group 1", "CA", "1", "E", "W", "S", "1", "x");
        groups.Rows.Add("G2", "Group 2", "NY", "1", "E", "W", "S", "0", "y");
        int affected;
        DataSet result = StoredProcedures.spGetAatrixGroupTable("PRS_SYSTEM_AATRIX_GROUP", new DataSetDataBridge(data), out affected);
        Assert.Equal(2, affected);
        // Eight columns means the result is projected to a fixed list and EXTRA is dropped.
        Assert.Equal(8, result.Tables[0].Columns.Count);
        Assert.Equal("G2", result.Tables[0].Rows[1]["AXGRPID"]);
    }

    [Fact]
    public void StructureScanGivesColumnsAndNoRows()
    {
        // Reading the procedure's own column attribute keeps the test table in step with whatever
        // list the procedure declares.
        var attribute = (StoredProcedureColumnsAttribute)typeof(StoredProcedures).GetMethod("spEmployeeStatesTableStructure")
            .GetCustomAttributes(typeof(StoredProcedureColumnsAttribute), false)[0];
        var data = new DataSet();
        DataTable states = Suite.Table(data, "PRM_MASTER_EMPLOYEE_STATE", attribute.Columns);
        // A blank row is added so that zero returned rows comes from the procedure, not from an
        // empty table.
        states.Rows.Add(states.NewRow());
        int affected;
        DataSet result = StoredProcedures.spEmployeeStatesTableStructure(new DataSetDataBridge(data), out affected);
        Assert.Equal(0, affected);
        Assert.Equal(attribute.Columns, result.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
        Assert.Equal(0, result.Tables[0].Rows.Count);
    }

    [Fact]
    public void CountReplacesRowsWithCountResults()
    {
        var data = new DataSet();
        DataTable hours = Suite.Table(data, "PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS", "EMPID", "ACPRYR", "ACSLFIN");
        // DataType can only be changed while the column holds no data, so this must come before
        // the rows are added.
        hours.Columns["ACSLFIN"].DataType = typeof(int);
        hours.Rows.Add("E1", "2026", 1);
        hours.Rows.Add("E2", "2026", 0);
        hours.Rows.Add("E3", "2026", 1);
        hours.Rows.Add("E4", "2025", 1);
        int affected;
        DataSet result = StoredProcedures.spGetSelfInsuredEmployeesCount("PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS", "2026", new DataSetDataBridge(data), out affected);
        // Only E1 and E3 are in 2026 with ACSLFIN set to 1; E2 has 0 and E4 is in 2025.
        Assert.Equal(2, affected);
        Assert.Equal(2, Convert.ToInt32(result.Tables[0].Rows[0]["COUNT_RESULTS"]));

        // With no table to scan the count still yields one row, holding 0.
        result = StoredProcedures.spGetSelfInsuredEmployeesCount("PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS", "2026", new NoTableBridge(), out affected);
        Assert.Equal(0, affected);
        Assert.Equal(0, Convert.ToInt32(result.Tables[0].Rows[0]["COUNT_RESULTS"]));
        // The plain read instead gives back a data set with no tables.
        Assert.Empty(StoredProcedures.spLastPRBatch(new NoTableBridge(), out affected).Tables);
    }

    // A bridge whose scans give no table.
    class NoTableBridge : IDataBridge
    {
        public DataTable ExecuteScan(string tablename, string whereclause, System.Collections.Hashtable parameters, System.Collections.Hashtable selectstatements,
            System.Collections.Specialized.StringCollection projectedcolumns, System.Collections.Hashtable columnalias, LockAction wantstoupdatewithlock, string comment)
        {
            // Null here is how a scan reports that there is no table.
            return null;
        }

        public void ExecuteNonQuery(string tablename, string whereclause, System.Collections.Hashtable parameters, System.Collections.Hashtable updatevalues,
            QueryType querytype, DataTable results, out int recordsaffected)
        {
            // Any write through this bridge fails the test that reaches it.
            throw new NotSupportedException();
        }
    }

    // Runs an aggregate of the query engine over a decimal column AMOUNT holding the values.
    static object Aggregate(string name, object[] amounts)
    {
        var data = new DataSet();
        DataTable table = data.Tables.Add();
        table.Columns.Add("AMOUNT", typeof(decimal));
        foreach (object amount in amounts)
        {
            table.Rows.Add(amount);
        }
        // The aggregate class is looked up by name in the procedures' assembly and called as a
        // static method with the data set and column name.
        typeof(StoredProcedures).Assembly.GetType("Sage.LiveCode.CodeSpace.Aggregates").GetMethod(name).Invoke(null, new object[] { data, "AMOUNT" });
        // The result is read from the first cell, so the aggregate is expected to leave its value
        // there.
        return data.Tables[0].Rows[0][0];
    }

    [Fact]
    public void AggregatesLeaveNullsOutAndTakeDecimals()
    {
        object[] amounts = { 4m, DBNull.Value, 2m, 9m };
        Assert.Equal(15.0, Aggregate("SUM", amounts));
        // 15 over the three non-null values gives 5; counting the null would give 3.75. SUM and
        // AVG come back as doubles, MIN and MAX as decimals.
        Assert.Equal(5.0, Aggregate("AVG", amounts));
        Assert.Equal(2m, Aggregate("MIN", amounts));
        Assert.Equal(9m, Aggregate("MAX", amounts));
    }

    [Fact]
    public void DistinctRemovesRepeats()
    {
        var data = new DataSet();
        DataTable taxes = Suite.Table(data, "PRM_MASTER_EMPLOYEE_TAX", "ETEMPID", "ETTXID");
        taxes.Rows.Add("E1", "FED");
        taxes.Rows.Add("E2", "FED");
        taxes.Rows.Add("E2", "CA");
        int affected;
        DataSet result = StoredProcedures.spGetDistinctEmployeeTaxIds("PRM_MASTER_EMPLOYEE_TAX", new DataSetDataBridge(data), out affected);
        Assert.Equal(2, affected);
        // Repeats are dropped in first-seen order, so FED then CA.
        Assert.Equal(new[] { "FED", "CA" }, result.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["ETTXID"]).ToArray());
        taxes.Rows.Add("E3", "");
        taxes.Rows.Add("E4", DBNull.Value);
        StoredProcedures.spGetDistinctEmployeeTaxIds("PRM_MASTER_EMPLOYEE_TAX", new DataSetDataBridge(data), out affected);
        // The empty string and DBNull each count as their own distinct value, raising the count
        // from 2 to 4.
        Assert.Equal(4, affected);
    }

    [Fact]
    public void UpdateWritesTheValue()
    {
        var data = new DataSet();
        Suite.Table(data, "PRM_MASTER_PAYROLL_CONTROLS", "LASTBAT", "CURYR").Rows.Add("B0001", "2026");
        var bridge = new DataSetDataBridge(data);
        int affected;
        // The update returns no data set but reports the one row it changed; the same bridge is
        // reused so the read sees it.
        Assert.Null(StoredProcedures.spLastPRBatch_UPDATE("B0002", bridge, out affected));
        Assert.Equal(1, affected);
        DataSet read = StoredProcedures.spLastPRBatch(bridge, out affected);
        Assert.Equal("B0002", read.Tables[0].Rows[0]["LASTBAT"]);
    }

    [Fact]
    public void NullBridgeIsABadConnection()
    {
        int affected;
        var error = Assert.Throws<StoredProcedureException>(() => StoredProcedures.spLastPRBatch(null, out affected));
        // A null bridge is rejected with this exact message rather than failing later.
        Assert.Equal("Bad Connection", error.Message);
    }
}
