/*
 * Runs the import dialog as a host would, with a recording IImport that fails on its first call
 * when told to, and counts message boxes by answering them through Suite.Answering. The tests
 * check how the reject name follows the import name, when Start is enabled, what ProcessImport is
 * called with, and how each failure ends the dialog. The assembly attribute makes all tests run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sage.Business.CRE.ResidentialManagement;
using Sage.Windows.Forms.CRE.ResidentialManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ImportDialogTests
{
    // The host's import object: records its calls and fails as told.
    class RecordingImport : IImport
    {
        public string ImportFile { get; set; }
        public string RejectFile { get; set; }
        /// <summary>
        /// One entry per call, holding the checkAlreadyImported argument, so both the order and the
        /// arguments of the calls can be compared.
        /// </summary>
        public List<bool> Calls = new List<bool>();
        public Exception FirstFailure;

        public void ProcessImport(bool checkAlreadyImported)
        {
            Calls.Add(checkAlreadyImported);
            // Only the first call fails, so a retry after the failure succeeds.
            if (Calls.Count == 1 && FirstFailure != null)
            {
                throw FirstFailure;
            }
        }
    }

    static T Control<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls[name];
    }

    // Runs the dialog as a host does; the action plays the user once it is shown, and any
    // message box that opens is answered with the given button.
    static bool Run(frmImport form, Action<frmImport> user, DialogResult answer, out int boxes)
    {
        bool result = false;
        // The user's actions run from Shown, once the dialog is up, because vbShowDialog doesn't
        // return until the dialog closes.
        form.Shown += (s, e) => user(form);
        boxes = Suite.Answering(answer, () => result = form.vbShowDialog(), form);
        form.Dispose();
        return result;
    }

    static void Start(frmImport form, string import)
    {
        Control<TextBox>(form, "txtImport").Text = import;
        Control<Button>(form, "btnStart").PerformClick();
    }

    [Fact]
    public void StartHandsBothNamesToTheImporterAndClosesOk()
    {
        var import = new RecordingImport();
        var form = new frmImport("Import Charges", import);
        Assert.Equal("Select the import file.", Control<Label>(form, "lblImport").Text);
        int boxes;
        Assert.True(Run(form, f => Start(f, "/tmp/chg.csv"), DialogResult.OK, out boxes));
        Assert.Equal(0, boxes);
        Assert.Equal("/tmp/chg.csv", import.ImportFile);
        // The reject name is the import name with _reject before its extension, in the same
        // folder.
        Assert.Equal("/tmp/chg_reject.csv", import.RejectFile);
        // The first import call asks for the already-imported check.
        Assert.Equal(new[] { true }, import.Calls);
    }

    [Fact]
    public void RejectNameFollowsTheImportNameAndStartNeedsBoth()
    {
        var form = new frmImport();
        form.InitializeWindow("Import Payments", new RecordingImport());
        var import = Control<TextBox>(form, "txtImport");
        var reject = Control<TextBox>(form, "txtReject");
        var start = Control<Button>(form, "btnStart");
        Assert.False(start.Enabled);
        import.Text = "pay";
        // With no extension, _reject goes at the end; Start is enabled only while both boxes hold
        // text.
        Assert.Equal("pay_reject", reject.Text);
        Assert.True(start.Enabled);
        import.Text = "pay.txt";
        Assert.Equal("pay_reject.txt", reject.Text);
        reject.Text = "";
        Assert.False(start.Enabled);
        // Once the reject box has been typed into, it no longer follows the import name.
        reject.Text = "mine.csv";
        import.Text = "other.csv";
        Assert.Equal("mine.csv", reject.Text);
        form.Dispose();
    }

    [Fact]
    public void LeavingTheImportBoxCopiesItsExtension()
    {
        var form = new frmImport("Import Charges", new RecordingImport());
        form.Show();
        var import = Control<TextBox>(form, "txtImport");
        import.Text = "chg.csv";
        Control<TextBox>(form, "txtReject").Text = "bad";
        import.Focus();
        // Validating the import box adds its extension to a reject name that has none; an empty
        // reject name stays empty.
        form.ValidateChildren();
        Assert.Equal("bad.csv", Control<TextBox>(form, "txtReject").Text);
        Control<TextBox>(form, "txtReject").Text = "";
        form.ValidateChildren();
        Assert.Equal("", Control<TextBox>(form, "txtReject").Text);
        form.Dispose();
    }

    [Fact]
    public void AlreadyImportedAsksThenImportsAgain()
    {
        var import = new RecordingImport { FirstFailure = new AlreadyImportedException("imported before") };
        int boxes;
        Assert.True(Run(new frmImport("Import Charges", import), f => Start(f, "chg.csv"), DialogResult.Yes, out boxes));
        // The AlreadyImportedException brings up one question; answering Yes imports again with
        // the check off, and the dialog still closes with OK.
        Assert.Equal(new[] { true, false }, import.Calls);
        Assert.Equal(1, boxes);
    }

    [Fact]
    public void ImportDataErrorClosesAsCancel()
    {
        var import = new RecordingImport { FirstFailure = new ImportDataError("bad data") };
        int boxes;
        // An ImportDataError shows one box and is not retried, and the dialog returns false.
        Assert.False(Run(new frmImport("Import Charges", import), f => Start(f, "chg.csv"), DialogResult.OK, out boxes));
        Assert.Equal(new[] { true }, import.Calls);
        Assert.Equal(1, boxes);
    }
}
