/*
 * Checks that RMDSNManager writes report data sources into the ODBC ini file named by ODBCINI and
 * removes them again, using a driver entry the test writes into odbcinst.ini under ODBCSYSINI. The
 * driver name is read from the manager's private c_driver field, so the entry matches the name the
 * manager looks up. Each test resets both ini files before it starts.
 */
using System;
using System.IO;
using System.Reflection;
using Sage.Reporting.CRE.ResidentialManagement;
using Xunit;

// ODBCSYSINI and ODBCINI point at the run's own folder (test.sh sets them, and builds the
// stand-in driver setup library there); the test registers the driver as an installer would.
public class DsnManagerTests
{
    static readonly string Folder = Environment.GetEnvironmentVariable("ODBCSYSINI");
    /// <summary>
    /// Reads a private static field by reflection; if c_driver is renamed, this initializer fails
    /// and so does every test in the class.
    /// </summary>
    static readonly string Driver = (string)typeof(RMDSNManager).GetField("c_driver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    static void Register(bool withDriver)
    {
        string setup = Path.Combine(Folder, "libodbcdriversetup.so");
        // With withDriver false the driver list is left empty, so no driver is registered; the
        // data-source file is emptied in both cases.
        File.WriteAllText(Path.Combine(Folder, "odbcinst.ini"), withDriver ? "[" + Driver + "]\nDriver=" + setup + "\nSetup=" + setup + "\n" : "");
        File.WriteAllText(Environment.GetEnvironmentVariable("ODBCINI"), "");
    }

    static string DataSources()
    {
        return File.ReadAllText(Environment.GetEnvironmentVariable("ODBCINI"));
    }

    [Fact]
    public void DsnsAreAddedPerModeAndRemoved()
    {
        Register(true);
        var manager = new RMDSNManager();
        manager.initialize("/data/company");
        string standard = manager.StandardDSN;
        // The name is RMReportDSN followed by six hex digits, and a second read returns the same
        // name rather than adding another entry.
        Assert.Matches("^RMReportDSN[0-9a-f]{6}$", standard);
        Assert.Equal(standard, manager.StandardDSN);
        string custom = manager.CustomDSN;
        string dictionary = manager.DictionaryDSN;
        string ini = DataSources();
        Assert.Contains("[" + standard + "]", ini);
        Assert.Contains("[" + custom + "]", ini);
        Assert.Contains("[" + dictionary + "]", ini);
        Assert.Contains("DBQ=/data/company", ini);
        Assert.Contains("StandardMode=1", ini);
        Assert.Contains("Custom=1", ini);
        Assert.Contains("Dictionary=1", ini);
        // Removes all three of the manager's entries.
        manager.RemoveTimberlineDSN();
        Assert.DoesNotContain("RMReportDSN", DataSources());

        var disposed = new RMDSNManager();
        disposed.initialize("/data/company");
        string name = disposed.CustomDSN;
        Assert.Contains(name, DataSources());
        // Dispose also removes the manager's data sources.
        disposed.Dispose();
        Assert.DoesNotContain(name, DataSources());
    }

    [Fact]
    public void UnregisteredDriverThrowsAndIsTriedAgain()
    {
        Register(false);
        var manager = new RMDSNManager();
        manager.initialize("/data/company");
        // Without the driver the read throws and writes nothing; no name is kept, so once the
        // driver is registered the same manager adds its entry.
        Assert.Throws<ApplicationException>(() => manager.StandardDSN);
        Assert.DoesNotContain("RMReportDSN", DataSources());
        Register(true);
        Assert.Contains("[" + manager.StandardDSN + "]", DataSources());
        manager.Dispose();
    }
}
