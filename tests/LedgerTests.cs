/*
 * Exercises the general ledger interface against a ledger module file written by the constructor.
 * The constructor builds a DataSet of settings, masks, accounts, prefixes, journals, budgets,
 * periods and one transaction. It saves this as XML with schema into the folder from
 * Suite.DataFolder, then opens the interface on that folder as one user. The tests read lookups,
 * format and validate accounts and dates, and read balances and budgets. They post batches through
 * StartPost, StartBatch, AddTransactionsToBatchRS, EndBatch and then Post, and rewrite the XML on
 * disk to show when cached values are read again.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Sage.Business.Shared;
using Sage.Messaging.CRE.ResidentialManagement.RMGLInterface;
using Xunit;

public class LedgerTests
{
    readonly string _folder;
    readonly RMGLInterface _gl;

    public LedgerTests()
    {
        Suite.Register();
        var data = new DataSet("Ledger");
        // The section name PrefixA ties this Settings row to the PrefixA mask and the PrefixA
        // table below. PrefixSectionsOtherThanPrefixesAreRefused rewrites this value in the saved
        // XML.
        Suite.Table(data, "Settings", "PrefixSectionName", "AccountingMethod", "InUse").Rows.Add("PrefixA", "accrual", "False");
        DataTable masks = Suite.Table(data, "Mask", "Section", "Mask");
        // Masks use # for each digit: FullAccount ##-####-## turns 01101000 into 01-1010-00 in
        // FormatsAndChecks, and PrefixA #.# turns 01 into 0.1.
        masks.Rows.Add("FullAccount", "##-####-##");
        masks.Rows.Add("BaseSuffix", "####-##");
        masks.Rows.Add("PrefixA", "#.#");
        DataTable accounts = Suite.Table(data, "Account", "Value", "Title", "Prefix", "FutureBalanceAccrual", "FutureBalanceCash", "KeepsBudgets");
        // Two accounts share prefix 01, so GetAccountsByPrefix("01") returns 2 rows.
        // FutureBalanceAccrual and FutureBalanceCash hold the values GetFutureBalance returns for
        // each accounting method.
        accounts.Rows.Add("01-1010-00", "Cash", "01", "1500", "1200", "True");
        accounts.Rows.Add("01-4000-00", "Rent income", "01", "-900", "-800", "False");
        // BalancesAndBudgets reads this account value, apostrophe included, and expects its
        // accrual balance of 7.
        accounts.Rows.Add("02-'010-00", "Quoted", "02", "7", "5", "False");
        Suite.Table(data, "Base", "Value", "Title", "Type").Rows.Add("1010-00", "Cash", "BS");
        Suite.Table(data, "PrefixA", "Value", "Description").Rows.Add("0.1", "North");
        Suite.Table(data, "Journal", "Number", "Title").Rows.Add("1", "Cash receipts");
        DataTable budgets = Suite.Table(data, "Budget", "Type", "Year", "Account", "AnnualAccrual", "AnnualCash");
        // This is the only budget row. BalancesAndBudgets expects code 117 to find it, and expects
        // code 118, another account or another year to give an error or 0.
        budgets.Rows.Add("1", "2026", "01-1010-00", "12000", "11000");
        DataTable descriptions = Suite.Table(data, "CustomDescription", "Code", "Description");
        descriptions.Rows.Add("117", "Operating budget");
        descriptions.Rows.Add("118", "Capital budget");
        DataTable periods = Suite.Table(data, "Period", "Prefix", "Start", "End", "YearEnd", "Closed");
        // January is closed and February and March are open, all with a 2026-12-31 year end and a
        // blank prefix. GetPEDate("") is expected to give 28 February, the end of the first row
        // not marked closed.
        periods.Rows.Add("", "2026-01-01", "2026-01-31", "2026-12-31", "True");
        periods.Rows.Add("", "2026-02-01", "2026-02-28", "2026-12-31", "False");
        periods.Rows.Add("", "2026-03-01", "2026-03-31", "2026-12-31", "False");
        // This transaction of 100 on 3 February makes GetActivity give 100 as of 28 February and 0
        // as of 1 February. A posted debit of 250 later brings it to 350.
        Suite.Table(data, "Transaction", "Batch", "Account", "AccountingDate", "Amount").Rows.Add("B0", "01-1010-00", "2026-02-03", "100");
        // The string cast picks between the Suite.DataFolder overloads, since a bare null would
        // match both the string and the DataSet forms.
        _folder = Suite.DataFolder(null, (string)null);
        // WriteSchema stores the table and column definitions with the rows, so the file carries
        // its own structure.
        data.WriteXml(Path.Combine(_folder, "LedgerModule.xml"), XmlWriteMode.WriteSchema);
        // The interface is opened only after the file exists. Later edits to the file are seen on
        // the next call unless resources are reserved.
        _gl = new RMGLInterface(_folder, "clerk", "right");
    }

    [Fact]
    public void LookupsComeFromTheLedger()
    {
        // Each lookup is read both as a DataSet and as an ADODB Recordset, and both must match the
        // rows written in the constructor.
        Assert.Equal("Cash", _gl.GetFullAccounts().Tables["Account"].Rows[0]["Title"]);
        Assert.Equal(3, _gl.GetFullAccountsRS().RecordCount);
        _gl.RefreshAccountList();
        Assert.Equal(2, _gl.GetAccountsByPrefix("01").Tables["Account"].Rows.Count);
        Assert.Equal("01-4000-00", Field(_gl.GetAccountsByPrefixRS("01"), 1, "Value"));
        // Prefix 09 has no accounts, and the Recordset form throws rather than returning an empty
        // set.
        Assert.Throws<RMGLInterfaceException>(() => _gl.GetAccountsByPrefixRS("09"));
        Assert.Equal("BS", _gl.GetBaseAccounts().Tables["Base"].Rows[0]["Type"]);
        Assert.Equal("1010-00", Field(_gl.GetBaseAccountsRS(), 0, "Value"));
        Assert.Equal("0.1", _gl.GetGLPrefixes().Tables["PrefixA"].Rows[0]["Value"]);
        Assert.Equal("North", Field(_gl.GetGLPrefixesRS(), 0, "Description"));
        // The unformatted prefix 01 is the stored 0.1 with the #.# mask's separator removed.
        Assert.Equal("01", _gl.GetUnformattedGLPrefixes().Tables["PrefixA"].Rows[0]["Value"]);
        Assert.Equal("01", Field(_gl.GetUnformattedGLPrefixesRS(), 0, "Value"));
        // Journals come back in a table named Account, with the journal title in its Title column.
        Assert.Equal("Cash receipts", _gl.GetJournals().Tables["Account"].Rows[0]["Title"]);
        Assert.Equal("1", Field(_gl.GetJournalsRS(), 0, "Number"));
        Assert.Equal("Capital budget", _gl.GetBudgetDescriptions().Tables["CustomDescription"].Rows[1]["Description"]);
        Assert.Equal(2, _gl.GetBudgetDescriptionsRS().RecordCount);
        Assert.Equal("accrual", _gl.GetAccountingMethod());
        Assert.Equal(new DateTime(2026, 12, 31), _gl.GetYEDate(""));
        Assert.Equal(new DateTime(2026, 2, 28), _gl.GetPEDate(""));
        // Dates go in as strings in the current culture's format. The 3 February transaction
        // counts as of 28 February but not as of 1 February.
        Assert.Equal("100", _gl.GetActivity("01-1010-00", new DateTime(2026, 2, 28).ToString()));
        Assert.Equal("0", _gl.GetActivity("01-1010-00", new DateTime(2026, 2, 1).ToString()));
        Assert.Equal("100", Field(_gl.GetAccountActivity("01-1010-00", new DateTime(2026, 3, 1)), 0, "Amount"));
    }

    /// <summary>
    /// Moves to the first record and steps forward record times, so record 0 is the first row.
    /// record must stay below RecordCount.
    /// </summary>
    static object Field(ADODB.Recordset rs, int record, string name)
    {
        rs.MoveFirst();
        for (int i = 0; i < record; i++)
        {
            rs.MoveNext();
        }
        return rs.Fields[name].Value;
    }

    [Fact]
    public void FormatsAndChecks()
    {
        // Formatting inserts the mask separators into a bare digit string, and unformatting
        // removes them again.
        Assert.Equal("01-1010-00", _gl.FormatAccount("01101000"));
        Assert.Equal("01101000", _gl.UnformatAccount("01-1010-00"));
        Assert.Equal("0.1", _gl.FormatPrefix("01"));
        Assert.Equal("01", _gl.UnformatPrefix("0.1"));
        Assert.Equal("101000", _gl.UnformatBaseAccount("1010-00"));
        // Three digits are too few for the ##-####-## mask, so formatting throws.
        Assert.Throws<RMGLInterfaceException>(() => _gl.FormatAccount("011"));
        // BuildAccount joins prefix, base and suffix through the full mask. A one-digit suffix
        // does not fill the last ## group and throws.
        Assert.Equal("01-1010-00", _gl.BuildAccount("01", "1010", "00"));
        Assert.Throws<RMGLInterfaceException>(() => _gl.BuildAccount("01", "1010", "0"));
        Assert.True(_gl.IsValidAccount("01-1010-00"));
        Assert.False(_gl.IsValidAccount("09-1010-00"));
        Assert.False(_gl.IsValidBSAccount("09-1010-00"));
        // An unknown account fails the balance sheet check, yet an empty string passes it.
        Assert.True(_gl.IsValidBSAccount(""));
        Assert.Equal("SUCCEEDED", _gl.IsCalendarDate("", new DateTime(2026, 2, 10).ToString()));
        // A date in 2027 lies outside every period row, so the result is a message mentioning the
        // Fiscal Calendar instead of SUCCEEDED.
        Assert.Contains("Fiscal Calendar", _gl.IsCalendarDate("", new DateTime(2027, 2, 10).ToString()));
        // Only a February date gives SUCCEEDED. A March date in the later open period returns
        // 403141. A closed January date throws 403069, a date outside every period throws 9022,
        // and a blank prefix throws 401032.
        Assert.Equal("SUCCEEDED", _gl.ValidateAccountingDate("01", new DateTime(2026, 2, 10).ToString()));
        Assert.Equal("403141", _gl.ValidateAccountingDate("01", new DateTime(2026, 3, 10).ToString()));
        Assert.Equal("403069", Assert.Throws<RMGLInterfaceException>(() => _gl.ValidateAccountingDate("01", new DateTime(2026, 1, 10).ToString())).Message);
        Assert.Equal("9022", Assert.Throws<RMGLInterfaceException>(() => _gl.ValidateAccountingDate("01", new DateTime(2027, 1, 10).ToString())).Message);
        Assert.Equal("401032", Assert.Throws<RMGLInterfaceException>(() => _gl.ValidateAccountingDate("", new DateTime(2026, 2, 10).ToString())).Message);
        // No reservation is held here, so the accessibility check returns without throwing.
        _gl.CheckResourceAccessibility();
    }

    [Fact]
    public void BalancesAndBudgets()
    {
        // The method is matched by exact case. Lowercase cash gives FutureBalanceCash 1200, while
        // Cash gives the accrual value 1500. An account missing from the ledger throws.
        Assert.Equal("1200", _gl.GetFutureBalance("01-1010-00", "cash", "01"));
        Assert.Equal("1500", _gl.GetFutureBalance("01-1010-00", "Cash", "01"));
        Assert.Equal("7", _gl.GetFutureBalance("02-'010-00", "accrual", "02"));
        Assert.Throws<RMGLInterfaceException>(() => _gl.GetFutureBalance("01-9999-00", "cash", "01"));
        string asOf = new DateTime(2026, 6, 30).ToString();
        // Code 117 with the cash method gives the AnnualCash 11000 of the 2026 budget as of 30
        // June.
        Assert.Equal("11000", _gl.GetRollingBudget("01-1010-00", asOf, "117", "cash"));
        // Code 118, and an account without a budget row, throw messages that start with 9015 and
        // 12720.
        Assert.StartsWith("9015:", Assert.Throws<RMGLInterfaceException>(() => _gl.GetRollingBudget("01-1010-00", asOf, "118", "cash")).Message);
        Assert.StartsWith("12720:", Assert.Throws<RMGLInterfaceException>(() => _gl.GetRollingBudget("01-4000-00", asOf, "117", "cash")).Message);
        // GetAnnualBudget gives AnnualAccrual 12000 for 2026. It gives 0 rather than throwing for
        // an unknown code or a year without a budget.
        Assert.Equal("12000", _gl.GetAnnualBudget("01-1010-00", new DateTime(2026, 1, 1), "117", "accrual"));
        Assert.Equal("0", _gl.GetAnnualBudget("01-1010-00", new DateTime(2026, 1, 1), "first", "accrual"));
        Assert.Equal("0", _gl.GetAnnualBudget("01-1010-00", new DateTime(2025, 1, 1), "117", "accrual"));
    }

    /// <summary>
    /// Each row gives debit, credit and account, plus an optional journal that defaults to 0. Every
    /// line gets the same 15 February 2026 date, references, description and accrual method.
    /// </summary>
    static ADODB.Recordset Transactions(params object[][] rows)
    {
        var table = new DataTable();
        foreach (string column in new[] { "DRAmount", "CRAmount", "Account", "Accounting_Date", "GL_Trans_Reference_1", "GL_Trans_Reference_2", "GL_Trans_Description", "AccountingMethod", "Journal" })
        {
            table.Columns.Add(column);
        }
        foreach (object[] row in rows)
        {
            table.Rows.Add(row[0], row[1], row[2], new DateTime(2026, 2, 15), "R1", "R2", "Rent", "accrual", row.Length > 3 ? row[3] : 0);
        }
        return DSToRS.GetADORS(table, "RM");
    }

    /// <summary>
    /// Opens posting, opens batch B1, adds the lines and closes the batch. The caller then runs
    /// Post, which checks the batch.
    /// </summary>
    void Batch(ADODB.Recordset transactions)
    {
        _gl.StartPost();
        _gl.StartBatch("B1", "RM");
        _gl.AddTransactionsToBatchRS(transactions, false);
        _gl.EndBatch();
    }

    [Fact]
    public void PostingAddsBalancedBatchesToTheLedger()
    {
        // Reserving with true holds the resources for this user. A second interface for another
        // user gets AlreadyInUse, and the holder's own accessibility check throws until
        // ReleaseResources.
        Assert.Equal("ReservedSuccessfully", _gl.ReserveResources(true));
        Assert.Equal("AlreadyInUse", new RMGLInterface(_folder, "other", "user").ReserveResources(true));
        Assert.Throws<RMGLInterfaceException>(() => _gl.CheckResourceAccessibility());
        // Debit 250 to cash on journal 1 against credit 250 to rent income. Posting accepts the
        // rent line's DBNull debit and DBNull journal.
        Batch(Transactions(new object[] { 250, 0, "01-1010-00", 1 }, new object[] { DBNull.Value, 250, "01-4000-00", DBNull.Value }));
        _gl.Post();
        Assert.Equal("Succeeded", _gl.ReleaseResources());
        _gl.CheckResourceAccessibility();
        // Posting adds to the ledger: cash goes from 100 to 350, and rent income, being credited,
        // shows -250.
        Assert.Equal("350", _gl.GetActivity("01-1010-00", new DateTime(2026, 2, 28).ToString()));
        Assert.Equal("-250", _gl.GetActivity("01-4000-00", new DateTime(2026, 2, 28).ToString()));
    }

    [Fact]
    public void OutOfBalancePostNamesTheBadAccount()
    {
        // Each batch debits 100 and credits 90. With a blank account the message mentions blank,
        // and with an account missing from the ledger the message names it. With two known
        // accounts the message starts with 123.
        Batch(Transactions(new object[] { 100, 0, "01-1010-00" }, new object[] { 0, 90, "" }));
        Assert.Contains("blank", Assert.Throws<RMGLInterfaceException>(() => _gl.Post()).Message);
        Batch(Transactions(new object[] { 100, 0, "01-1010-00" }, new object[] { 0, 90, "09-0000-00" }));
        Assert.Equal("Account 09-0000-00 must be set up in General Ledger.", Assert.Throws<RMGLInterfaceException>(() => _gl.Post()).Message);
        Batch(Transactions(new object[] { 100, 0, "01-1010-00" }, new object[] { 0, 90, "01-4000-00" }));
        Assert.StartsWith("123 ", Assert.Throws<RMGLInterfaceException>(() => _gl.Post()).Message);
    }

    [Fact]
    public void CachesLiveBetweenReserveAndRelease()
    {
        string ledger = Path.Combine(_folder, "LedgerModule.xml");
        // Reserving with false still caches the masks and the accounting method. After the file is
        // rewritten, the old values return until ReleaseResources, and the file's new values are
        // read after it.
        _gl.ReserveResources(false);
        Assert.Equal("01-1010-00", _gl.FormatAccount("01101000"));
        Assert.Equal("accrual", _gl.GetAccountingMethod());
        // Editing the saved XML text changes the FullAccount mask and the AccountingMethod element
        // directly.
        File.WriteAllText(ledger, File.ReadAllText(ledger).Replace("##-####-##", "##.####.##").Replace(">accrual<", ">cash<"));
        Assert.Equal("01-1010-00", _gl.FormatAccount("01101000"));
        Assert.Equal("accrual", _gl.GetAccountingMethod());
        _gl.ReleaseResources();
        Assert.Equal("01.1010.00", _gl.FormatAccount("01101000"));
        Assert.Equal("cash", _gl.GetAccountingMethod());
    }

    [Fact]
    public void PrefixSectionsOtherThanPrefixesAreRefused()
    {
        string ledger = Path.Combine(_folder, "LedgerModule.xml");
        // Not used as the section name makes GetGLPrefixes throw Prefixes not used. Division has
        // no table in the file, and GetUnformattedGLPrefixes then throws the missing response
        // table message.
        File.WriteAllText(ledger, File.ReadAllText(ledger).Replace(">PrefixA</PrefixSectionName>", ">Not used</PrefixSectionName>"));
        Assert.Equal("Prefixes not used.\n", Assert.Throws<RMGLInterfaceException>(() => _gl.GetGLPrefixes()).Message);
        File.WriteAllText(ledger, File.ReadAllText(ledger).Replace(">Not used</PrefixSectionName>", ">Division</PrefixSectionName>"));
        Assert.StartsWith("Missing message response table.", Assert.Throws<RMGLInterfaceException>(() => _gl.GetUnformattedGLPrefixes()).Message);
    }

    [Fact]
    public void WaitDialogThroughBothInterfaces()
    {
        // The same object is used through both interfaces. Suite.WaitDialogText runs each start
        // and stop pair and returns the text it saw.
        IRMGLInterface gl = _gl;
        IRMGLInterfaceRS rs = _gl;
        Assert.Equal("Posting", Suite.WaitDialogText(gl.startWaitProgress, gl.stopWaitProgress, "Posting"));
        Assert.Equal("Reading", Suite.WaitDialogText(rs.startWaitProgress, rs.stopWaitProgress, "Reading"));
    }
}
