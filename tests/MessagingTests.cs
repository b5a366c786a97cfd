/*
 * Tests the cash module's bank account lookup, the message hub's refusals, the base interface's
 * response checks and XML escaping, the enterprise interface's folder handling, and the assembly
 * resolver. Data folders come from Suite.DataFolder with one file written into each.
 * ProbeInterface acts as its own hub and parses whatever XML reply the test sets. The Hub helper
 * puts a probe into an enterprise interface's private rmtsmHub field by reflection. RequireLogin
 * sets a private static flag and writes a users file, so DataFolderSelect checks the credentials
 * the interface was built with.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using Sage.Messaging;
using Sage.Messaging.CRE.ResidentialManagement;
using Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface;
using Sage.Messaging.CRE.ResidentialManagement.RMCMInterface;
using Sage.Messaging.CRE.ResidentialManagement.RMEnterpriseInterface;
using Sage.Messaging.CRE.ResidentialManagement.RMTSAssemblyResolver;
using Xunit;

public class MessagingTests
{
    public MessagingTests()
    {
        Suite.Register();
    }

    /// <summary>
    /// Each argument is one bank account written as ClientID;Description;Value and split into those
    /// three columns in order. The DataSet is saved as CashModule.xml, and the folder path is
    /// returned.
    /// </summary>
    static string CashData(params string[] accounts)
    {
        var data = new DataSet("CashModule");
        DataTable table = data.Tables.Add("BankAccount");
        table.Columns.Add("ClientID");
        table.Columns.Add("Description");
        table.Columns.Add("Value");
        foreach (string account in accounts)
        {
            table.Rows.Add(account.Split(';'));
        }
        return Suite.DataFolder("CashModule.xml", data);
    }

    [Fact]
    public void CashModuleGivesTheEnabledBankAccounts()
    {
        var cm = new CMInterface();
        // Only the two RM rows are expected back. The folder is renamed to hold spaces and an
        // ampersand, and the password holds &, a quote and <, so both reach the module with
        // XML-special characters in them.
        string folder = CashData("RM;Operating & Co;1000", "AP;Payables;2000", "RM;Deposits;3000");
        Directory.Move(folder, folder + " Lake & Pine");
        cm.Initialize(folder + " Lake & Pine", "user", "se&cret\"<");
        DataTable accounts = cm.getBankAccounts().Tables["BankAccount"];
        Assert.Equal(new[] { "Operating & Co", "Deposits" }, accounts.Rows.Cast<DataRow>().Select(r => (string)r["Description"]).ToArray());
        // The ClientID column that the rows differ by does not appear in the returned table.
        Assert.False(accounts.Columns.Contains("ClientID"));

        // The Recordset holds the same two rows. One MoveNext reaches Deposits with value 3000,
        // and a second reaches EOF.
        ADODB.Recordset rs = cm.getBankAccountsRS();
        Assert.Equal(2, rs.RecordCount);
        rs.MoveNext();
        Assert.Equal("3000", rs.Fields["Value"].Value);
        rs.MoveNext();
        Assert.True(rs.EOF);
    }

    [Fact]
    public void NoEnabledBankAccountIsAnError()
    {
        var cm = new CMInterface();
        // The only row belongs to AP, so no RM bank account exists and the lookup throws the
        // no-bank-accounts message.
        cm.Initialize(CashData("AP;Payables;2000"), "user", "secret");
        var error = Assert.Throws<RMCMInterfaceException>(() => cm.getBankAccounts());
        Assert.Equal(RMCMStaticStrings.ERR_EX_NOBANKACCOUNTSEXIST, error.Message);
    }

    [Fact]
    public void HubRaisesTheGeneralDatabaseError()
    {
        var cm = new CMInterface();
        // A folder without CashModule.xml makes the hub raise an error whose message starts with
        // -2143026688. The type is checked by name.
        cm.Initialize(Suite.DataFolder(null, (string)null), "user", "secret");
        Exception error = Record.Exception(() => cm.getBankAccounts());
        Assert.Equal("RMTSMessagingException", error.GetType().Name);
        Assert.StartsWith("-2143026688 ", error.Message);
    }

    [Fact]
    public void HubRefusesUnknownApplicationsAndAMissingSharedFolder()
    {
        // An application name the hub does not know is refused. After Suite.Unregister a known
        // application is refused too, with a message containing the registry path it looks under.
        Exception error = Record.Exception(() => new RMTSMessageHub("x", "PRMessaging", "u", "p"));
        Assert.Equal("RMTSMessagingException", error.GetType().Name);
        Suite.Unregister();
        error = Record.Exception(() => new RMTSMessageHub("x", MessagedApplication.CM, "u", "p"));
        Assert.Equal("RMTSMessagingException", error.GetType().Name);
        Assert.Contains(@"SOFTWARE\Solvinor\General", error.Message);
    }

    // Exposes the base class's message rules over a hub that returns what the test gives it.
    class ProbeInterface : RMAppInterface, IRMTSMessagingDS
    {
        /// <summary>
        /// Reply answers every message except the company name request, which gets CompanyReply.
        /// </summary>
        public string Reply;
        public string CompanyReply;

        public ProbeInterface()
        {
            // Because the probe is its own hub, ExecMessage sends through the SendMessage methods
            // below.
            rmtsmHub = this;
        }

        /// <summary>
        /// Sends a fixed empty message with action Get and returns what ExecMessage makes of Reply.
        /// </summary>
        public DataSet Exec(string resultsTable, string errString)
        {
            return ExecMessage("<Message/>", "Get", resultsTable, errString);
        }

        public string Escape(string text)
        {
            return EscapeXML(text);
        }

        /// <summary>
        /// The DataSet body is ignored, and the message is handled as one with an empty string
        /// body.
        /// </summary>
        public int SendMessage(string MessageID, DataSet MessageBody, out DataSet MessageResult)
        {
            return SendMessage(MessageID, "", out MessageResult);
        }

        public int SendMessage(string MessageID, string MessageBody, out DataSet MessageResult)
        {
            MessageResult = new DataSet();
            // The return value is the row count of an Error table when the reply parsed into one,
            // and 0 otherwise.
            MessageResult.ReadXml(new StringReader(MessageID == RMEnterpriseInterfaceStaticStrings.DATAFOLDER_GETCOMPANYNAME ? CompanyReply : Reply));
            return MessageResult.Tables.Contains("Error") ? MessageResult.Tables["Error"].Rows.Count : 0;
        }
    }

    [Fact]
    public void ExecMessageChecksResponseThenErrorsThenResults()
    {
        var probe = new ProbeInterface { Reply = "<Response><Account Value=\"1\"/><Other Value=\"2\"/></Response>" };
        // A reply without a MessageResponse element fails with the missing response message, even
        // though the Account table is present.
        Assert.Equal(RMAppStaticStrings.ERR_EX_MISSINGRESPONSE, Assert.Throws<ApplicationException>(() => probe.Exec("Account", null)).Message);

        probe.Reply = "<Response><Errors><Error Code=\"9\" Message=\"bad\"/></Errors><MessageResponse Status=\"Failed\"/></Response>";
        // Error rows win over the supplied error string: the message starts with the errors text
        // and includes the error's own text.
        string message = Assert.Throws<ApplicationException>(() => probe.Exec("Account", "none")).Message;
        Assert.StartsWith(RMAppStaticStrings.ERR_EX_ERRORSINRESPONSE, message);
        Assert.Contains("bad", message);

        probe.Reply = "<Response><Account Value=\"1\"/><MessageResponse Status=\"Succeeded\"/></Response>";
        Assert.Equal("1", probe.Exec("Account", null).Tables["Account"].Rows[0]["Value"]);
        // When the requested table is absent, a null error string gives null, and a non-null one
        // is thrown as the message.
        Assert.Null(probe.Exec("Budget", null));
        Assert.Equal("none", Assert.Throws<ApplicationException>(() => probe.Exec("Budget", "none")).Message);
    }

    [Fact]
    public void EscapeXmlEscapesAmpersandFirst()
    {
        var probe = new ProbeInterface();
        // Escaping & first turns the existing &lt; into &amp;lt;, so the input's text survives a
        // round trip. The NUL character is dropped, and null comes back as null.
        Assert.Equal("a&amp;lt;&lt;&gt;&quot;b", probe.Escape("a&lt;<>\"\0b"));
        Assert.Null(probe.Escape(null));
    }

    [Fact]
    public void WaitDialogShowsTheTextUntilStopped()
    {
        var cm = new CMInterface();
        Assert.Equal("Loading bank accounts", Suite.WaitDialogText(cm.startWaitProgress, cm.stopWaitProgress, "Loading bank accounts"));
    }

    /// <summary>
    /// m_requireLogin is static, so once set by reflection it stays set for later tests in the
    /// process. The users file holds one tab-separated user and password line.
    /// </summary>
    static void RequireLogin()
    {
        typeof(RMEnterpriseInterface).GetField("m_requireLogin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        File.WriteAllText(Path.Combine(Suite.Root, "Shared", "Users.txt"), "clerk\tright\n");
    }

    [Fact]
    public void EnterpriseInterfaceChecksNamesAndSelectsFolders()
    {
        string company = Suite.DataFolder("Company.txt", "Maple Court Homes\n");
        var enterprise = new RMEnterpriseInterface(company, "clerk", "right");
        // A folder holding Company.txt is valid and an empty folder is not. The name is the file's
        // first line without the newline.
        Assert.True(enterprise.ValidFolder(company));
        Assert.False(enterprise.ValidFolder(Suite.DataFolder(null, (string)null)));
        Assert.Equal("Maple Court Homes", enterprise.DataFolderName);
        Assert.Equal(company, enterprise.DataFolderPath);
        // Other requests get ReturnValue True, but the company name reply has no ReturnValue
        // parameter. Setting the path again through the probe hub therefore leaves the name null.
        Hub(enterprise, new ProbeInterface { Reply = "<Response><ReturnParam Name=\"ReturnValue\">True</ReturnParam></Response>", CompanyReply = "<Response><ReturnParam Name=\"Other\">x</ReturnParam></Response>" });
        enterprise.DataFolderPath = company;
        Assert.Null(enterprise.DataFolderName);

        RequireLogin();
        string selected = null;
        string cancelled = "";
        // The current directory is process-wide, so it is switched to the company folder only
        // while the dialogs run and restored in finally.
        string current = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(company);
        try
        {
            Assert.Equal(1, Suite.Answering(DialogResult.OK, () => selected = new RMEnterpriseInterface("clerk", "right").DataFolderSelect()));
            Assert.Equal(1, Suite.Answering(DialogResult.Cancel, () => cancelled = new RMEnterpriseInterface("clerk", "right").DataFolderSelect()));
        }
        finally
        {
            Directory.SetCurrentDirectory(current);
        }
        // Answering OK gave the company folder, and Cancel gave null.
        Assert.Equal(company, selected);
        Assert.Null(cancelled);
    }

    [Fact]
    public void DataFolderSelectGivesNullWhenSignInIsRefused()
    {
        RequireLogin();
        // With the wrong password, Suite.Answering is expected to return 0 rather than 1, and
        // DataFolderSelect returns null.
        Assert.Equal(0, Suite.Answering(DialogResult.OK, () => Assert.Null(new RMEnterpriseInterface("clerk", "wrong").DataFolderSelect())));
    }

    static void Hub(RMEnterpriseInterface enterprise, IRMTSMessagingDS hub)
    {
        // Replaces the private instance field rmtsmHub, so later calls on this interface go
        // through the given hub.
        typeof(RMEnterpriseInterface).GetField("rmtsmHub", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(enterprise, hub);
    }

    [Fact]
    public void ValidFolderReportsItsErrors()
    {
        string missing = Path.Combine(Suite.Root, "missing");
        var enterprise = new RMEnterpriseInterface(null, null);
        // Without a hub override, checking a missing folder throws the -2143026688 error. With a
        // probe reply carrying an Error row, the message starts with MSG_ERROR.
        Assert.StartsWith("-2143026688 ", Assert.Throws<RMEnterpriseInterfaceException>(() => enterprise.ValidFolder(missing)).Message);

        Hub(enterprise, new ProbeInterface { Reply = "<Response><Errors><Error Code=\"5\" Message=\"denied\"/></Errors></Response>" });
        string message = Assert.Throws<RMEnterpriseInterfaceException>(() => enterprise.ValidFolder(missing)).Message;
        Assert.StartsWith(RMEnterpriseInterfaceStaticStrings.MSG_ERROR, message);
    }

    [Fact]
    public void ResolverLoadsAssembliesFromTheSharedFolder()
    {
        string shared = Sage.Configuration.Paths.SharedFolder;
        // Compiles a one-class assembly straight into the shared folder. Once the resolver is
        // constructed, Assembly.Load by name is expected to find it there.
        var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
            new CompilerParameters { OutputAssembly = Path.Combine(shared, "SharedOnly.dll") },
            "public class SharedOnlyType { }");
        Assert.Empty(compiled.Errors);
        IRMTSResolver resolver = new RMTSResolver();
        Assert.Equal("SharedOnlyType", Assembly.Load("SharedOnly, Version=0.0.0.0").GetType("SharedOnlyType").Name);
    }
}
