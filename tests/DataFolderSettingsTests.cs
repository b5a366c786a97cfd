using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Sage.Data.CRE.ResidentialManagement;
using Sage.Windows.Forms.CRE.ResidentialManagement;
using Xunit;

// No SQL Server runs here: the server is a loopback port where nothing listens.
public class DataFolderSettingsTests
{
    const string NoServer = "127.0.0.1,1";

    public DataFolderSettingsTests()
    {
        Suite.Register();
    }

    // DAL's SMO helpers are not run: SMO's SQL client needs Windows' native libraries, and
    // under Mono its half-made connections crash the process when they are finalized.
    [Fact]
    public void InvalidFolderIsToldAndKeepsTheDialogOpen()
    {
        var form = new frmDataFolderSettings();
        // The office row can't be read without a server: DataFolderDAL gives the SqlException.
        Assert.Throws<SqlException>(() => form.InitializeInvalid("clerk", "right", NoServer, "RM"));
        form.Shown += (s, e) => form.BeginInvoke(new MethodInvoker(() => form.DialogResult = DialogResult.Cancel));
        bool result = true;
        Assert.Equal(1, Suite.Answering(DialogResult.OK, () => result = form.ShowForm(), form));
        Assert.False(result);

        form.DialogResult = DialogResult.None;
        form.Show();
        form.Controls["txtDataFolder"].Text = Path.Combine(Suite.Root, "no-such-folder");
        Assert.Equal(1, Suite.Answering(DialogResult.OK, () => ((Button)form.Controls["btnOK"]).PerformClick(), form));
        Assert.Equal(DialogResult.None, form.DialogResult);
        Assert.True(form.Visible);
        form.Dispose();
    }
}
