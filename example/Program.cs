/*
 * Setup runs first and writes only to the registry and disk: two routing catalogs and two module
 * data sets under the chosen root. Only after that are the cash and ledger interfaces created
 * against the data folder, and what they return is printed to the console.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Win32;
using Sage.Messaging.CRE.ResidentialManagement.RMCMInterface;
using Sage.Messaging.CRE.ResidentialManagement.RMGLInterface;

// A host's part: lays out the suite's shared folder (registry value and the modules' routing
// catalogs) and a data folder under the folder given on the command line, then lists the bank
// accounts that the cash module has enabled for this application, and asks the ledger to format
// an account and list its accounts.
class Program
{
    static void Main(string[] args)
    {
        // With no argument the root is example-suite under the current directory; GetFullPath
        // makes it absolute, so the registry value holds a full path.
        string root = Path.GetFullPath(args.Length > 0 ? args[0] : "example-suite");
        // CreateSubKey opens the key or creates it; writing under HKEY_LOCAL_MACHINE normally
        // needs administrative rights.
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Solvinor\General").SetValue("Application Data Directory", root);
        foreach (string module in new[] { "CM:CashModule", "GL:LedgerModule" })
        {
            // Each entry is a two-letter code, a colon and a name: for GL:LedgerModule,
            // Substring(0, 2) gives GL for the folder and the file GLMessaging.xml, and
            // Substring(3) gives LedgerModule for the Module attribute.
            string catalogs = Path.Combine(root, "Shared", "Config", "RoutingCatalogs", module.Substring(0, 2));
            Directory.CreateDirectory(catalogs);
            File.WriteAllText(Path.Combine(catalogs, module.Substring(0, 2) + "Messaging.xml"), "<RoutingCatalog Module=\"StandIns." + module.Substring(3) + ", Stubs\" />");
        }

        string dataFolder = Path.Combine(root, "Company");
        Directory.CreateDirectory(dataFolder);
        DataSet cash = new DataSet("CashModule");
        DataTable accounts = cash.Tables.Add("BankAccount");
        accounts.Columns.Add("ClientID");
        accounts.Columns.Add("Description");
        accounts.Columns.Add("Value");
        accounts.Rows.Add("RM", "Operating account", "1010");
        accounts.Rows.Add("AP", "Payables account", "1020");
        // Written without a schema, unlike the ledger data set below, which embeds its schema with
        // XmlWriteMode.WriteSchema.
        cash.WriteXml(Path.Combine(dataFolder, "CashModule.xml"));
        DataSet ledger = new DataSet("LedgerModule");
        ledger.Tables.Add("Settings").Columns.Add("PrefixSectionName");
        ledger.Tables["Settings"].Rows.Add("Not used");
        DataTable masks = ledger.Tables.Add("Mask");
        masks.Columns.Add("Section");
        masks.Columns.Add("Mask");
        masks.Rows.Add("FullAccount", "####-##");
        DataTable ledgerAccounts = ledger.Tables.Add("Account");
        ledgerAccounts.Columns.Add("Value");
        ledgerAccounts.Columns.Add("Title");
        ledgerAccounts.Rows.Add("1010-00", "Cash");
        ledgerAccounts.Rows.Add("4000-00", "Rent income");
        ledger.WriteXml(Path.Combine(dataFolder, "LedgerModule.xml"), XmlWriteMode.WriteSchema);

        CMInterface cm = new CMInterface();
        // The cash interface receives its folder through Initialize after construction, while the
        // ledger interface takes it in its constructor.
        cm.Initialize(dataFolder, "user", "password");
        foreach (DataRow account in cm.getBankAccounts().Tables["BankAccount"].Rows)
        {
            Console.WriteLine(account["Value"] + "  " + account["Description"]);
        }

        RMGLInterface gl = new RMGLInterface(dataFolder, "user", "password");
        Console.WriteLine("101000 formatted: " + gl.FormatAccount("101000"));
        foreach (DataRow account in gl.GetFullAccounts().Tables["Account"].Rows)
        {
            Console.WriteLine(account["Value"] + "  " + account["Title"]);
        }
    }
}
