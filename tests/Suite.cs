using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

// The suite's side of a run, as an installer and the suite's programs would lay it: the registry
// value, the routing catalogs in the shared folder, and data folders.
static class Suite
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));

    public static void Register()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Sage.Configuration.Paths.RegistryKey))
        {
            key.SetValue(Sage.Configuration.Paths.RegistryValue, Root);
        }
        Catalog("CM", "CMMessaging", "StandIns.CashModule, Stubs");
        Catalog("GL", "GLMessaging", "StandIns.LedgerModule, Stubs");
    }

    public static void Unregister()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Sage.Configuration.Paths.RegistryKey))
        {
            key.DeleteValue(Sage.Configuration.Paths.RegistryValue, false);
        }
    }

    static void Catalog(string module, string application, string type)
    {
        string folder = Path.Combine(Root, "Shared", "Config", "RoutingCatalogs", module);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, application + ".xml"), "<RoutingCatalog Module=\"" + type + "\" />");
    }

    /// <summary>
    /// Adds a table of string columns to the data set.
    /// </summary>
    public static DataTable Table(DataSet data, string name, params string[] columns)
    {
        DataTable table = data.Tables.Add(name);
        foreach (string column in columns)
        {
            table.Columns.Add(column);
        }
        return table;
    }

    /// <summary>
    /// A new data folder holding the given file (nothing when the file name is null).
    /// </summary>
    public static string DataFolder(string fileName, string content)
    {
        string folder = Path.Combine(Root, "data-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(folder);
        if (fileName != null)
        {
            File.WriteAllText(Path.Combine(folder, fileName), content);
        }
        return folder;
    }

    public static string DataFolder(string fileName, DataSet data)
    {
        string folder = DataFolder(null, (string)null);
        data.WriteXml(Path.Combine(folder, fileName));
        return folder;
    }

    /// <summary>
    /// Answers, with the given button, every form but those kept that opens while the action runs
    /// on this thread's message loop; returns how many were answered.
    /// </summary>
    public static int Answering(DialogResult answer, Action action, params Form[] keep)
    {
        int answered = 0;
        var open = Application.OpenForms.Cast<Form>().Concat(keep).ToList();
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !open.Contains(f)).ToList())
                {
                    answered++;
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            action();
        }
        return answered;
    }

    /// <summary>
    /// Starts a wait dialog, returns the text it shows, and checks that stopping closes it.
    /// </summary>
    public static string WaitDialogText(Action<string> start, Action stop, string text)
    {
        Func<Form> wait = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "WaitProgress");
        start(text);
        for (int i = 0; i < 100 && (wait() == null || !wait().Visible); i++)
        {
            Thread.Sleep(50);
        }
        string shown = wait().Controls["lblWait"].Text;
        stop();
        for (int i = 0; i < 100 && wait() != null; i++)
        {
            Thread.Sleep(50);
        }
        return wait() == null ? shown : "still open";
    }
}
