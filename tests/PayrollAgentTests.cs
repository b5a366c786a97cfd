/*
 * Runs the payroll agents against an in-memory DataConnection. The constructor registers commands
 * that answer with tables or counts for their parameters, and registers the deduction and pay
 * factories under PR_Entity_Commands. Deduction tests load rows into a WorkingSet through the
 * factory's all-deductions command, then edit columns and expect a RowColumnException for each
 * refused change. Other tests run update, count, empty-table, settings and state tax group
 * commands through EntityService as service:command names. The pays and prefill agents are
 * activated directly on a WorkingSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Business.CRE.Payroll.AgentFactories;
using Sage.Business.CRE.Payroll.Agents;
using Sage.Business.CRE.Payroll.Common;
using Sage.Data.AOF;
using Sage.Messaging.Notifications.Validation;
using Xunit;

// The host's part: the commands its connection answers, and the payroll service's factories.
public class PayrollAgentTests
{
    readonly DataConnection _connection = new DataConnection();
    /// <summary>
    /// The PREmployeeDeductions command returns this shared table as it is, so rows a test adds
    /// appear on the next load.
    /// </summary>
    readonly DataTable _deductions = Table("PREmployeeDeductions", "EDEMPID", "EDDEDID", "EDAMT", "EDCALC", "EDAUTO", "EDBNKI");
    /// <summary>
    /// Holds the table handed to the update command that UpdateRefusesARowWithoutAnEmployee
    /// registers.
    /// </summary>
    DataTable _updated;

    static DataTable Table(string name, params string[] columns)
    {
        var table = new DataTable(name);
        foreach (string column in columns)
        {
            // EDAUTO is bool so the row can hold the flag the agent sets, and every other column
            // is a string.
            table.Columns.Add(column, column == "EDAUTO" ? typeof(bool) : typeof(string));
        }
        return table;
    }

    static Func<Hashtable, object> Lookup(DataTable master, string key, string parameter)
    {
        // Filters master to rows whose key column equals the named parameter. When nothing matches
        // it still returns an empty table with master's columns, which is the case the IdNotFound
        // checks hit.
        return p => master.Rows.Cast<DataRow>().Where(r => r[key].Equals(p[parameter])).CopyToDataTableOrEmpty(master);
    }

    public PayrollAgentTests()
    {
        _deductions.Rows.Add("E1", "", DBNull.Value, "1", false, "");
        // AcceptChanges makes these values the row's original values, so RejectChanges in a test
        // returns to them.
        _deductions.AcceptChanges();
        DataTable deductionIds = Table("PRDeductionIDs", "MDDEDID", "MDTYPE", "MDCALC");
        deductionIds.Rows.Add("401K", "2", "2");
        deductionIds.Rows.Add("UNION", "1", "1");
        DataTable payIds = Table("PRPayIDs", "PAYID", "PTYPE", "PCALC");
        // PayRowRules expects EPPTYPE to take the PTYPE of the chosen pay id: 3 for BONUS and 1
        // for FLAT.
        payIds.Rows.Add("BONUS", "3", "2");
        payIds.Rows.Add("FLAT", "1", "1");
        _connection.RegisterCommand("PREmployeeDeductions", p => _deductions);
        _connection.RegisterCommand("PRDeductionIDs", Lookup(deductionIds, "MDDEDID", "@deductionID"));
        _connection.RegisterCommand("PRPayIDs", Lookup(payIds, "PAYID", "@payID"));
        _connection.RegisterCommand("GetEmployeeDeductionCountForEmployeeAndDeductionId",
            p => _deductions.Rows.Cast<DataRow>().Count(r => r["EDEMPID"].Equals(p["@employeeID"]) && r["EDDEDID"].Equals(p["@deductionID"])));
        // Registering under a service name lets EntityService reach these factories' commands as
        // PR_Entity_Commands:Name.
        _connection.RegisterService("PR_Entity_Commands", new PRM_EmployeeDeductionsAgentFactory(), new PRM_EmployeePaysAgentFactory());
    }

    DataTable Deductions(out WorkingSet workingSet)
    {
        // A fresh WorkingSet is returned to the caller so it can read the message board the agents
        // post to.
        workingSet = new WorkingSet(_connection);
        new PRM_EmployeeDeductionsAgentFactory().PRAllEmployeeDeductions_GetCommand().Activate(workingSet);
        return ((DataSet)workingSet.GetValue("PRData")).Tables["PREmployeeDeductions"];
    }

    static string Refused(Action edit)
    {
        // Runs one edit, expects a RowColumnException and returns its message.
        return Assert.Throws<RowColumnException>(edit).Message;
    }

    [Fact]
    public void DeductionRowRules()
    {
        WorkingSet workingSet;
        DataRow row = Deductions(out workingSet).Rows[0];
        // An amount set before any deduction id is refused, and the refusal is also posted to the
        // private message board.
        Assert.Equal(StringTable.GetString("SpecifyDeductionFirst"), Refused(() => row["EDAMT"] = "5"));
        var board = (WorkingSetMessageBoard)workingSet.MessageBoard(WorkingSetScope.Private);
        Assert.IsType<RowColumnException>(board.Messages.Last().Value);

        // An unknown id is refused and the column keeps its empty value. RejectChanges then
        // returns the row to its accepted values before 401K is set.
        Assert.Equal(string.Format(StringTable.GetString("IdNotFound"), "NONE"), Refused(() => row["EDDEDID"] = "NONE"));
        Assert.Equal("", row["EDDEDID"]);
        row.RejectChanges();
        row["EDDEDID"] = "401K";
        // Choosing 401K turns EDAUTO on.
        Assert.Equal(true, row["EDAUTO"]);

        row["EDCALC"] = "0";
        // With EDCALC 0, an amount of 150 is over 100 percent and refused, 50 is allowed, and a
        // negative amount is refused.
        Assert.Equal(StringTable.GetString("PercentOver100"), Refused(() => row["EDAMT"] = "150"));
        row["EDAMT"] = "50";
        Assert.Equal(StringTable.GetString("AmountNegative"), Refused(() => row["EDAMT"] = "-1"));

        // Once a second E1 row holding UNION is stored, a fresh load refuses UNION on the first
        // row with a message naming E1 UNION. The second row, which already holds UNION, may
        // switch to 401K and back without refusal.
        _deductions.Rows.Add("E1", "UNION", DBNull.Value, "1", false, "");
        _deductions.AcceptChanges();
        Assert.Contains("E1 UNION", Refused(() => Deductions(out workingSet).Rows[0]["EDDEDID"] = "UNION"));
        row = Deductions(out workingSet).Rows[1];
        row["EDDEDID"] = "401K";
        row["EDDEDID"] = "UNION";
    }

    [Fact]
    public void RoutingNumbersAreCheckedInTheUnitedStatesOnly()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            WorkingSet workingSet;
            DataRow row = Deductions(out workingSet).Rows[0];
            row["EDDEDID"] = "UNION";
            // The routing number check follows the thread culture. Under en-GB 123456789 is
            // accepted, while under en-US 123456788 is refused and 021000021 is accepted.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            row["EDBNKI"] = "123456789";
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Contains("123456788", Refused(() => row["EDBNKI"] = "123456788"));
            row["EDBNKI"] = "021000021";
        }
        finally
        {
            // Culture is per thread, so it is restored in finally to keep it from reaching later
            // tests.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void UpdateRefusesARowWithoutAnEmployee()
    {
        // Replaces the read command with one that records the table it receives and returns
        // nothing.
        _connection.RegisterCommand("PREmployeeDeductions", p => { _updated = (DataTable)p["PREmployeeDeductions"]; return null; });
        var workingSet = new WorkingSet(_connection);
        var data = new DataSet("PRData");
        // Copy gives the working set its own table, so the Same check shows that update passes the
        // working set's table and not the shared one.
        data.Tables.Add(_deductions.Copy());
        workingSet.SetValue("PRData", data);
        IAgent update = new PRM_EmployeeDeductionsAgentFactory().PREmployeeDeductions_UpdateCommand();
        data.Tables[0].Rows[0]["EDDEDID"] = "UNION";
        update.Activate(workingSet);
        Assert.Same(data.Tables[0], _updated);

        _updated = null;
        // A blank EDEMPID makes update throw for that column before the command runs, so nothing
        // is recorded.
        data.Tables[0].Rows[0]["EDEMPID"] = "";
        Assert.Equal("EDEMPID", Assert.Throws<RowColumnException>(() => update.Activate(workingSet)).Column);
        Assert.Null(_updated);
    }

    [Fact]
    public void CountAndEmptyTableCommands()
    {
        _deductions.Rows[0]["EDDEDID"] = "UNION";
        // The parameters go through to the counting command, which finds the single E1 UNION row
        // and gives 1.
        var parameters = new Hashtable { { "@employeeID", "E1" }, { "@deductionID", "UNION" } };
        Hashtable result = new EntityService(_connection).ExecuteAndReturn("PR_Entity_Commands:GetEmployeeDeductionsCount", parameters, new[] { "PREmployeeDeductionsCount" });
        Assert.Equal(1, result["PREmployeeDeductionsCount"]);

        // The empty table is built from the structure command's clone of the deductions table. A
        // row added to it still gets the row rules, so an amount without a deduction id is
        // refused.
        _connection.RegisterCommand("PREmployeeDeductionsTableStructure", p => _deductions.Clone());
        result = new EntityService(_connection).ExecuteAndReturn("PR_Entity_Commands:GetEmptyEmployeeDeductionsTable", new Hashtable(), new[] { "PRData" });
        DataTable empty = ((DataSet)result["PRData"]).Tables["PREmployeeDeductions"];
        Assert.Equal(0, empty.Rows.Count);
        DataRow row = empty.NewRow();
        empty.Rows.Add(row);
        Assert.Throws<RowColumnException>(() => row["EDAMT"] = "1");
    }

    [Fact]
    public void SettingsAndStateTaxGroupsGoThroughTheConnection()
    {
        DataTable settings = Table("Settings", "CCURMTH", "CURYR");
        settings.Rows.Add("1", "2026");
        _connection.RegisterCommand("PRStateTaxGroup", p => Table("Groups", "STGROUP"));
        _connection.RegisterService("PR_Entity_Commands", new PRS_CMSettingsHeaderAgentFactory(), new PRS_JCEntrySettingsHeaderAgentFactory(), new PRX_StateTaxGroupAgentFactory());
        var service = new EntityService(_connection);
        foreach (string name in new[] { "PRCMSettings", "PRJCEntrySettings" })
        {
            object written = null;
            _connection.RegisterCommand(name, p => { written = p[name]; return settings; });
            // Each header is read through GetPR plus the name without its PR prefix and written
            // back through UpdatePR plus the same part. For example, PRCMSettings gives
            // CMSettings, so the calls are GetPRCMSettings and UpdatePRCMSettings.
            DataSet data = (DataSet)service.ExecuteAndReturn("PR_Entity_Commands:GetPR" + name.Substring(2), new Hashtable(), new[] { "PRData" })["PRData"];
            Assert.Equal("2026", data.Tables[name].Rows[0]["CURYR"]);
            service.ExecuteAndReturn("PR_Entity_Commands:UpdatePR" + name.Substring(2), new Hashtable { { "PRData", data } }, new string[0]);
            // The update must hand the command the very table the read returned.
            Assert.Same(data.Tables[name], written);
        }
        Assert.IsType<DataTable>(service.ExecuteAndReturn("PR_Entity_Commands:GetPRStateTaxGroupList", new Hashtable(), new[] { "PRStateTaxGroup" })["PRStateTaxGroup"]);
    }

    [Fact]
    public void PayRowRules()
    {
        var workingSet = new WorkingSet(_connection);
        var data = new DataSet("PRData");
        DataTable pays = data.Tables.Add("PREmployeePays");
        foreach (string column in new[] { "EPEMPID", "EPPAYID", "EPAMT", "EPCALC", "EPPTYPE" })
        {
            pays.Columns.Add(column);
        }
        DataRow row = pays.Rows.Add("E1", "", DBNull.Value, "4", "");
        workingSet.SetValue("PRData", data);
        // Once activated on the working set, the pays agent checks every later edit to
        // PREmployeePays rows.
        new PREmployeePaysManagementAgent().Activate(workingSet);
        row["EPPAYID"] = "BONUS";
        Assert.Equal("3", row["EPPTYPE"]);
        // Under BONUS an amount of 101 is over 100 percent. An unknown pay id is refused, and
        // BONUS stays in place.
        Assert.Equal(StringTable.GetString("PercentOver100"), Refused(() => row["EPAMT"] = "101"));
        Assert.Equal(string.Format(StringTable.GetString("IdNotFound"), "NONE"), Refused(() => row["EPPAYID"] = "NONE"));
        Assert.Equal("BONUS", row["EPPAYID"]);
        row["EPPAYID"] = "FLAT";
        // FLAT allows 150. Switching back to BONUS would make 150 a percentage over 100, so the
        // change is refused and FLAT with type 1 remains.
        row["EPAMT"] = "150";
        Assert.Equal(StringTable.GetString("PercentOver100"), Refused(() => row["EPPAYID"] = "BONUS"));
        Assert.Equal("FLAT", row["EPPAYID"]);
        Assert.Equal("1", row["EPPTYPE"]);
    }

    [Fact]
    public void PrefillFillsOnlyMissingPeriods()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Under en-AU both blank fields are filled: the year end falls on 30 June, and the
            // current month becomes today's month.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
            var settings = new DataTable("PRSettings");
            settings.Columns.Add("CCURMTH", typeof(ushort));
            settings.Columns.Add("CURYR", typeof(DateTime));
            settings.Rows.Add(DBNull.Value, DBNull.Value);
            var workingSet = new WorkingSet(_connection);
            workingSet.SetValue("PRSettings", settings);
            new PrefillPRAccountingPeriodsAgent { DataTableName = "PRSettings" }.Activate(workingSet);
            DateTime yearEnd = (DateTime)settings.Rows[0]["CURYR"];
            Assert.Equal(6, yearEnd.Month);
            Assert.Equal(30, yearEnd.Day);
            Assert.Equal((ushort)DateTime.Now.Month, settings.Rows[0]["CCURMTH"]);

            // With the month already 3, only the blank year end is filled, and under en-US it
            // becomes 31 December of the current year.
            settings.Rows[0]["CCURMTH"] = (ushort)3;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            settings.Rows[0]["CURYR"] = DBNull.Value;
            new PrefillPRAccountingPeriodsAgent { DataTableName = "PRSettings" }.Activate(workingSet);
            Assert.Equal((ushort)3, settings.Rows[0]["CCURMTH"]);
            Assert.Equal(new DateTime(DateTime.Now.Year, 12, 31), settings.Rows[0]["CURYR"]);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}

/// <summary>
/// Clones shape's columns and imports each row, so an empty sequence gives an empty table with the
/// right columns. CopyToDataTable would throw on an empty sequence.
/// </summary>
static class RowsExtensions
{
    public static DataTable CopyToDataTableOrEmpty(this System.Collections.Generic.IEnumerable<DataRow> rows, DataTable shape)
    {
        DataTable table = shape.Clone();
        foreach (DataRow row in rows)
        {
            table.ImportRow(row);
        }
        return table;
    }
}
