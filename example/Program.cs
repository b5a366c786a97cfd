using System;
using System.Data;
using System.IO;
using Microsoft.Win32;
using Sage.Messaging.CRE.ResidentialManagement.RMCMInterface;

// A host's part: lays out the suite's shared folder (registry value and the cash module's routing
// catalog) and a data folder under the folder given on the command line, then lists the bank
// accounts that the cash module has enabled for this application.
class Program
{
    static void Main(string[] args)
    {
        string root = Path.GetFullPath(args.Length > 0 ? args[0] : "example-suite");
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Solvinor\General").SetValue("Application Data Directory", root);
        string catalogs = Path.Combine(root, "Shared", "Config", "RoutingCatalogs", "CM");
        Directory.CreateDirectory(catalogs);
        File.WriteAllText(Path.Combine(catalogs, "CMMessaging.xml"), "<RoutingCatalog Module=\"StandIns.CashModule, Stubs\" />");

        string dataFolder = Path.Combine(root, "Company");
        Directory.CreateDirectory(dataFolder);
        DataSet cash = new DataSet("CashModule");
        DataTable accounts = cash.Tables.Add("BankAccount");
        accounts.Columns.Add("ClientID");
        accounts.Columns.Add("Description");
        accounts.Columns.Add("Value");
        accounts.Rows.Add("RM", "Operating account", "1010");
        accounts.Rows.Add("AP", "Payables account", "1020");
        cash.WriteXml(Path.Combine(dataFolder, "CashModule.xml"));

        CMInterface cm = new CMInterface();
        cm.Initialize(dataFolder, "user", "password");
        foreach (DataRow account in cm.getBankAccounts().Tables["BankAccount"].Rows)
        {
            Console.WriteLine(account["Value"] + "  " + account["Description"]);
        }
    }
}
