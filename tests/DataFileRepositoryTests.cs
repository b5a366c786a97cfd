/*
 * Drives the data-file repositories against files written by DataFile in the folder given by
 * Suite.DataFolder; each test saves its own file and opens it through FileOpenerUtility to get the
 * file number the repositories take. MetaDataRepository reads pick lists from the file's
 * dictionary, PRSystemRepository adds, reads, updates and removes group records,
 * PRMasterRepository reads a header, and ROEMetaData maps numbered list items to ROE codes. The
 * reopen step in the round-trip test shows that writes reach the file rather than staying in the
 * repository.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Sage.Business.CRE.Payroll.CanadaROE;
using Sage.CRE300.Accounting;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Xunit;

public class DataFileRepositoryTests
{
    /// <summary>
    /// One folder shared by every test in the class; files saved under fixed names such as
    /// lists.xml are overwritten on each run.
    /// </summary>
    static readonly string Folder = Suite.DataFolder(null, (string)null);

    [Fact]
    public void ListDataGivesThePickListItems()
    {
        var file = new DataFile();
        // Record 1 has EMPID as its key field; the next line turns ETRMRES and ESECRET into pick
        // lists, with ESECRET marked no-report.
        file.Record(1, "PRM_MASTER_EMPLOYEE", "*EMPID", "ETRMRES", "ESECRET");
        file.List("ETRMRES", false, "A00=Shortage of work", "K00=Other").List("ESECRET", true, "X=Hidden");
        short fileNum = DataFile.Open(file.Save(Folder, "lists.xml"));

        var repository = new MetaDataRepository(1, false);
        repository.OpenSession(Folder, fileNum);
        // GenerateDictionary(false) leaves out no-report lists, so ESECRET gives null until the
        // dictionary is generated again with true.
        repository.GenerateDictionary(false);
        DataTable items = repository.GetListData("ETRMRES").Tables[0];
        // A list row holds the item number as text, then the abbreviation and the description; the
        // second row is item 2, K00.
        Assert.Equal(new object[] { "2", "K00", "Other" }, items.Rows[1].ItemArray);
        Assert.Null(repository.GetListData("ESECRET"));
        // EMPID is a plain field, not a list, so it also gives null.
        Assert.Null(repository.GetListData("EMPID"));
        repository.GenerateDictionary(true);
        Assert.Equal("Hidden", repository.GetListData("ESECRET").Tables[0].Rows[0]["Description"]);
    }

    /// <summary>
    /// Builds a new system file under a unique name on each call, so tests don't share rows. Record
    /// 7 holds groups keyed on group id and record 8 holds items keyed on group and item id, and
    /// OpenSession is given those record numbers.
    /// </summary>
    static PRSystemRepository SystemRepository(out short fileNum)
    {
        var file = new DataFile();
        file.Record(7, "PRS_SYSTEM_AATRIX_GROUP", "*AXGRPID", "AXGDESC", "AXACTIV");
        file.Record(8, "PRS_SYSTEM_AATRIX_GROUP_ITEM", "*AIGRPID", "*AIPRID", "AILEVEL");
        fileNum = DataFile.Open(file.Save(Folder, "system-" + Guid.NewGuid().ToString("N") + ".xml"));
        var repository = new PRSystemRepository();
        repository.OpenSession(Folder, fileNum, 7, 8);
        return repository;
    }

    [Fact]
    public void AatrixGroupsAndItemsRoundTrip()
    {
        short fileNum;
        PRSystemRepository repository = SystemRepository(out fileNum);
        repository.Add(new PRAatrixGroup { AatrixGroupId = "W2", GroupIsActive = true });
        repository.Add(new PRAatrixGroup { AatrixGroupId = "941" });
        // The group with an empty id is not returned by GetAatrixGroups below, which lists only
        // 941 and W2, ordered by id even though W2 was added first.
        repository.Add(new PRAatrixGroup { AatrixGroupId = "" });
        Assert.True(repository.GetAatrixGroup("W2").GroupIsActive);
        Assert.Equal(new[] { "941", "W2" }, repository.GetAatrixGroups().Select(g => g.AatrixGroupId).ToArray());

        // A new object that has only the id: the assert after the update shows Initialize's values
        // make the group active, and Update returns 0 here.
        var group = new PRAatrixGroup { AatrixGroupId = "941" };
        repository.Initialize(group);
        Assert.Equal(0, repository.Update(group));
        Assert.True(repository.GetAatrixGroup("941").GroupIsActive);

        repository.Add(new PRAatrixGroupItem { AatrixGroupId = "W2", PRItemId = "SAL" });
        repository.Add(new PRAatrixGroupItem { AatrixGroupId = "941", PRItemId = "FED" });
        repository.Add(new PRAatrixGroupItem { AatrixGroupId = "W2", PRItemId = "BON" });
        // Items come back only for the group asked for, ordered by item id: BON before SAL,
        // whatever the insert order.
        Assert.Equal(new[] { "BON", "SAL" }, repository.GetAatrixGroupItems("W2").Select(i => i.PRItemId).ToArray());
        Assert.Equal("FED", repository.GetAatrixGroupItem("941", "FED").PRItemId);
        repository.Remove(new PRAatrixGroupItem { AatrixGroupId = "W2", PRItemId = "BON" });
        Assert.Null(repository.GetAatrixGroupItem("W2", "BON"));

        repository.Remove(group);
        Assert.Null(repository.GetAatrixGroup("941"));
        // Updating a group whose record was removed throws DataConflictWithObjectException instead
        // of creating the record again.
        Assert.Throws<DataConflictWithObjectException>(() => repository.Update(group));

        // The writes are in the file: a second opening reads them back.
        var reopened = new PRSystemRepository();
        // Opening the same path again gives a new file number, so the read goes through the file
        // and not through the first repository.
        reopened.OpenSession(Folder, DataFile.Open(FileOpenerUtility.GetOpenFile(fileNum).Path), 7, 8);
        // Only W2 is left: 941 was removed and the group with an empty id is not listed.
        Assert.Equal(new[] { "W2" }, reopened.GetAatrixGroups().Select(g => g.AatrixGroupId).ToArray());
    }

    [Fact]
    public void RowLevelSecurityIsSwitchedOnTheFile()
    {
        short fileNum;
        PRSystemRepository repository = SystemRepository(out fileNum);
        Assert.Equal(Folder, repository.GetDataFolder().Path);
        var numbers = new ArrayList { 1, 2 };
        // EnableRLS stores that very list object on the open file, as Assert.Same checks, and
        // DisableRLS sets it back to null.
        repository.EnableRLS(numbers);
        Assert.Same(numbers, FileOpenerUtility.GetOpenFile(fileNum).RowLevelSecurity);
        repository.DisableRLS(numbers);
        Assert.Null(FileOpenerUtility.GetOpenFile(fileNum).RowLevelSecurity);
    }

    [Fact]
    public void NoFileNumberGivesNothing()
    {
        var repository = new PRSystemRepository();
        // File number 0 stands for no file: reads give null or an empty list, and Update returns
        // -1 rather than throwing.
        repository.OpenSession(Folder, 0);
        Assert.Null(repository.GetAatrixGroup("W2"));
        Assert.Empty(repository.GetAatrixGroupItems("W2"));
        Assert.Equal(-1, repository.Update(new PRAatrixGroup { AatrixGroupId = "W2" }));

        var master = new PRMasterRepository();
        master.OpenSession(Folder, 0);
        Assert.Null(master.GetPREFTSettings());
    }

    [Fact]
    public void EftSettingsHeaderIsRead()
    {
        var file = new DataFile();
        // The header table holds one row; GetPREFTSettings returns its values indexed by field
        // name.
        file.Header(1, "PRM_MASTER_EFT_SETTINGS", "EFTBANK", "EFTACCT").Rows.Add("021000021", "4711");
        var master = new PRMasterRepository();
        master.OpenSession(Folder, DataFile.Open(file.Save(Folder, "eft.xml")));
        var settings = master.GetPREFTSettings();
        Assert.Equal("021000021", settings["EFTBANK"]);
        Assert.Equal("4711", settings["EFTACCT"]);
    }

    /// <summary>
    /// Builds a master file with termination-reason and pay-frequency lists and a system file with
    /// vacation, other-monies and special-payment lists, then points ROEMetaData at both paths. The
    /// session's company data folder is set before the configuration.
    /// </summary>
    static ROEMetaData Roe()
    {
        var master = new DataFile();
        master.Record(1, "PRM_MASTER_EMPLOYEE", "*EMPID", "ETRMRES");
        master.Record(3, "PRM_MASTER_EMPLOYEE_PAY", "*EPEMPID", "EPFREQ");
        master.List("ETRMRES", false, "A00=Shortage of work", "E00=Quit", "K00=Other", "K15=Canadian Forces")
            .List("EPFREQ", false, "WK=Weekly", "BW=Biweekly", "SM=Semimonthly", "ANN=Annual", "QTR=Quarterly");
        var system = new DataFile();
        system.Header(6, "PRS_SYSTEM_ROE_SETTINGS", "ROEVTYP", "ROEOTP1", "ROESTP1");
        system.List("ROEVTYP", false, "0=None", "1=Included", "3=Paid for leave", "4=Anniversary")
            .List("ROEOTP1", false, "0=None", "B06=Bonus", "U12=SUB", "B06=Again")
            .List("ROESTP1", false, "0=None", "PSL1=Sick leave", "MAT1=Maternity", "WLI1=Wage loss", "XYZ=Other");
        string folder = Suite.DataFolder(null, (string)null);
        CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
        var roe = new ROEMetaData();
        roe.ConfigureROEMetaData(system.Save(folder, "system.xml"), master.Save(folder, "master.xml"));
        return roe;
    }

    [Fact]
    public void RoeCodesComeFromTheDictionaries()
    {
        IROEMetaData roe = Roe();
        // Items 1 to 4 of EPFREQ give W, B, S and M, and item 5 throws
        // InvalidPayPeriodTypeException.
        Assert.Equal(new[] { "W", "B", "S", "M" }, new[] { 1, 2, 3, 4 }.Select(roe.TranslatePayPeriodToROECode).ToArray());
        Assert.Throws<InvalidPayPeriodTypeException>(() => roe.TranslatePayPeriodToROECode(5));
        // Termination item 1, A00, throws, item 2 gives its abbreviation E00, and item 4, K15,
        // makes comments mandatory.
        Assert.Throws<InvalidSeparationCodeException>(() => roe.TranslateTerminationReasonToROECode(1));
        Assert.Equal("E00", roe.TranslateTerminationReasonToROECode(2));
        Assert.True(roe.AreTerminationReasonCommentsMandatory(4));
        Assert.False(roe.AreTerminationReasonCommentsMandatory(2));
        Assert.Throws<InvalidVacationPayCodeException>(() => roe.TranslateVacationPayToROECode(9));
        Assert.True(roe.IsVacationPayStartDateAllowed(4));
        Assert.False(roe.IsVacationPayEndDateAllowed(4));
        Assert.False(roe.IsVacationPayAmountMandatory(2));
        Assert.Equal("B06", roe.TranslateOtherMoniesToROECode(2));
        Assert.True(roe.IsOtherMoniesEndDateAllowed(2));
        Assert.False(roe.IsOtherMoniesAmountMandatory(3));
        Assert.Throws<InvalidOtherMoniesCodeException>(() => roe.TranslateOtherMoniesToROECode(1));
        // Special-payment items 2 to 4 are expected with their digit padded to two places, so PSL1
        // becomes PSL01; item 5, XYZ, throws.
        Assert.Equal(new[] { "PSL01", "MAT01", "WLI01" }, new[] { 2, 3, 4 }.Select(roe.TranslateSpecialPaymentsToROECode).ToArray());
        Assert.Throws<InvalidSpecialPaymentsCodeException>(() => roe.TranslateSpecialPaymentsToROECode(5));
        Assert.True(roe.IsSpecialPaymentsAmountMandatory(3));
        Assert.False(roe.IsSpecialPaymentsAmountMandatory(4));
        roe.CloseFiles();
    }

    [Fact]
    public void RoeFilePathsAreChecked()
    {
        var roe = new ROEMetaData();
        // A blank system path throws ArgumentNullException at once.
        Assert.Throws<ArgumentNullException>(() => roe.ConfigureROEMetaData(" ", "master.xml"));
        string missing = Path.Combine(Folder, "missing.xml");
        // Missing files are accepted here; the DataException naming the path comes only with the
        // first lookup.
        roe.ConfigureROEMetaData(missing, missing);
        Assert.Contains(missing, Assert.Throws<DataException>(() => roe.TranslateVacationPayToROECode(2)).Message);
    }
}
