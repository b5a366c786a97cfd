/*
 * A modal dialog with a COM GUID that edits one value, the data folder column of the first office
 * row. Initialize or InitializeInvalid must run before ShowForm, because they build the controls
 * and load the settings data set. ShowForm returns true only when OK has closed the dialog. OK
 * checks the typed folder through RMEnterpriseInterface using the stored user and password, then
 * writes the folder into the office row and saves the data set through DataFolderDAL. Browse fills
 * the text box from the same interface's folder picker.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sage.Data.CRE.ResidentialManagement;
using Sage.Messaging.CRE.ResidentialManagement.RMEnterpriseInterface;

namespace Sage.Windows.Forms.CRE.ResidentialManagement
{
	/// <summary>
	/// Lets the user set the data folder stored in the office row.
	/// </summary>
	[Guid("0B7F31D2-6C55-4E5C-9E0A-3C1D8E2F4A61")]
	public class frmDataFolderSettings : System.Windows.Forms.Form, IRMDataFolderSettingsInterop
	{
		/// <summary>
		/// Kept only to open RMEnterpriseInterface on Browse and on OK.
		/// </summary>
		private string mstrUser;
		private string mstrPassword;
		/// <summary>
		/// Set by InitializeInvalid before Initialize runs; OnShown reads it.
		/// </summary>
		private bool mbInvalid;
		private DataFolderDAL mdal;
		private DataSet mdsSettings;
		private System.Windows.Forms.Label lblDataFolder;
		private System.Windows.Forms.TextBox txtDataFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;

		#region -  IRMDataFolderSettingsInterop methods  -
		/// <summary>
		/// Keeps the connection values, builds the controls and shows the stored data folder.
		/// </summary>
		public void Initialize(string User, string Password, string Server, string Database)
		{
			mstrUser = User;
			mstrPassword = Password;
			// The controls must exist before the text box is filled below.
			InitializeComponent();
			mdal = new DataFolderDAL(Server, Database);
			mdsSettings = mdal.getDataFolderSettings();
			txtDataFolder.Text = OfficeRow[StaticStrings.COLUMN_DATAFOLDER].ToString();
		}

		public void InitRM(string User, string Password, string Server, string Database)
		{
			Initialize(User, Password, Server, Database);
		}

		/// <summary>
		/// As Initialize, and the dialog opens telling the user that the stored folder is not valid.
		/// </summary>
		public void InitializeInvalid(string User, string Password, string Server, string Database)
		{
			mbInvalid = true;
			Initialize(User, Password, Server, Database);
		}

		public bool ShowForm()
		{
			return ShowDialog() == DialogResult.OK;
		}
		#endregion

		#region -  Private methods  -
		private DataRow OfficeRow
		{
			// Always row 0, so an empty office table throws here, both in Initialize and on OK.
			get { return mdsSettings.Tables[StaticStrings.TABLE_TS_OFFICE].Rows[0]; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Shown here, not in Initialize, so the message appears over the visible dialog.
			if (mbInvalid)
			{
				ShowInvalidFolder();
			}
		}

		private void ShowInvalidFolder()
		{
			MessageBox.Show(RMDataFolderSettingsStaticStrings.ERR_MSG_RM0030,
				RMDataFolderSettingsStaticStrings.ERR_MSG_RM0030_TITLE,
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFolder = new RMEnterpriseInterface(mstrUser, mstrPassword).DataFolderSelect();
				// A null result leaves the text box unchanged.
				if (strFolder != null)
				{
					txtDataFolder.Text = strFolder;
				}
			}
			catch (Exception x)
			{
				// A browse failure is only reported, and the dialog stays open.
				MessageBox.Show(x.Message, RMDataFolderSettingsStaticStrings.ERR_MSG_RM0310_TITLE,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool bValid;
			try
			{
				bValid = new RMEnterpriseInterface(mstrUser, mstrPassword).ValidFolder(txtDataFolder.Text);
			}
			catch (RMEnterpriseInterfaceException)
			{
				// A folder that can't be found is as invalid as one holding no company.
				bValid = false;
			}
			// An invalid folder keeps the dialog open, and nothing is written or saved.
			if (!bValid)
			{
				ShowInvalidFolder();
				return;
			}

			// The row changes before the save, so it holds the new value even if the save throws.
			OfficeRow[StaticStrings.COLUMN_DATAFOLDER] = txtDataFolder.Text;
			try
			{
				mdal.setDataFolderSettings(mdsSettings);
			}
			catch (DBConcurrencyException)
			{
				MessageBox.Show(RMDataFolderSettingsStaticStrings.ERR_MSG_RM0300,
					RMDataFolderSettingsStaticStrings.ERR_MSG_RM0300_TITLE,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The help file path is the executable's folder joined with a stored relative name.
			Help.ShowHelp(this, Path.GetDirectoryName(Application.ExecutablePath) + RMDataFolderSettingsStaticStrings.HELP_FILE,
				HelpNavigator.Topic, RMDataFolderSettingsStaticStrings.HELP_BUTTON_TOPIC);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblDataFolder = new System.Windows.Forms.Label();
			this.txtDataFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDataFolder
			// 
			this.lblDataFolder.AutoSize = true;
			this.lblDataFolder.Location = new System.Drawing.Point(12, 20);
			this.lblDataFolder.Name = "lblDataFolder";
			this.lblDataFolder.TabIndex = 0;
			this.lblDataFolder.Text = "&Data Folder";
			// 
			// txtDataFolder
			// 
			this.txtDataFolder.Location = new System.Drawing.Point(86, 17);
			this.txtDataFolder.Name = "txtDataFolder";
			this.txtDataFolder.Size = new System.Drawing.Size(388, 20);
			this.txtDataFolder.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(487, 15);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(68, 25);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(318, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(399, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(480, 60);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 5;
			this.btnHelp.Text = "&Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// frmDataFolderSettings
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(567, 95);
			this.Controls.Add(this.lblDataFolder);
			this.Controls.Add(this.txtDataFolder);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDataFolderSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Data Folder Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
