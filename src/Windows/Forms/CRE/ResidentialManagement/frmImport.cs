/*
 * Shows a modal dialog where the user picks an import file and a reject file, then runs the import
 * through an IImport object. The controls and the resource manager are created only in
 * InitializeWindow, so it must run before the form is shown. As the import path is edited, the
 * form proposes a reject name by inserting "_reject" before the extension. It keeps that name in
 * step with later edits unless the user has typed their own. Start is enabled only while both
 * boxes are non-empty. A successful import sets DialogResult to OK, which vbShowDialog turns into
 * true.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

using Sage.Business.CRE.ResidentialManagement;
using Sage.Presentation.CRE.ResidentialManagement;

namespace Sage.Windows.Forms.CRE.ResidentialManagement
{
	/// <summary>
	/// Summary description for frmImport.
	/// </summary>
	[Guid("2D8BF410-9A03-4f75-8ED2-E6DE238E2A84")]
	public class frmImport : System.Windows.Forms.Form, IImportDialog
	{
		/// <summary>
		/// Holds the window title, which also selects the help topic; only the exact texts "Import
		/// Charges" and "Import Payments" map to one.
		/// </summary>
		private string mstrTitle;
		private ResourceManager mresourceManager;
		private IImport mimportObject;
		private string mstrOldImportText;
		private System.Windows.Forms.TextBox txtImport;
		private System.Windows.Forms.TextBox txtReject;
		private System.Windows.Forms.Label lblReject;
		private System.Windows.Forms.Label lblImport;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnRejectBrowse;
		private System.Windows.Forms.Button btnImportBrowse;
		private System.Windows.Forms.Label lblInstructions;
		/// <summary>
		/// Serves both Browse buttons, so each click sets its own caption before opening it.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog ofdImportReject;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region -  Constructor and Destructor  -
        /// <summary>
        /// This constructor creates no controls; InitializeWindow must be called before the form is
        /// used.
        /// </summary>
        public frmImport()
		{
		}		// public frmImport()

		public frmImport(string strTitle, IImport importObject)
		{
			InitializeWindow(strTitle, importObject);
		}		// public frmImport(string strTitle, IImport importObject)

		#endregion

		#region -  Public methods  -
		public void InitializeWindow(string strTitle, IImport importObject)
		{
			mstrTitle = strTitle;
			InitializeComponent();
			mresourceManager = new ResourceManager("Sage.Windows.Forms.CRE.ResidentialManagement.ImportStringTable",
				Assembly.GetExecutingAssembly());
	
			this.Text = mstrTitle;
			lblImport.Text = mresourceManager.GetString("IMPORT_FILE_LABEL");
			lblReject.Text = mresourceManager.GetString("REJECT_FILE_LABEL");
			btnStart.Text = mresourceManager.GetString("START_BUTTON");
			btnCancel.Text = mresourceManager.GetString("CANCEL_BUTTON");
			btnHelp.Text = mresourceManager.GetString("HELP_BUTTON");
			btnImportBrowse.Text = mresourceManager.GetString("FILE_BROWSE_BUTTON");
			btnRejectBrowse.Text = mresourceManager.GetString("FILE_BROWSE_BUTTON");
			// Browsing starts in the user's personal documents folder.
			ofdImportReject.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			mimportObject = importObject;
		}
		private void btnImportBrowse_Click(object sender, System.EventArgs e)
		{
			ofdImportReject.Title = mresourceManager.GetString("IMPORT_FILE_DIALOG_CAPTION");
			if (ofdImportReject.ShowDialog() == DialogResult.OK)
			{
				txtImport.Text = ofdImportReject.FileName;
			}
			// Returning focus here means the Validating handler runs when the user next leaves the
			// box; the Browse buttons do not cause validation.
			txtImport.Focus();
		}
		private void btnRejectBrowse_Click(object sender, System.EventArgs e)
		{
			ofdImportReject.Title = mresourceManager.GetString("REJECT_FILE_DIALOG_CAPTION");
			if (ofdImportReject.ShowDialog() == DialogResult.OK)
			{
				txtReject.Text = ofdImportReject.FileName;
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel does not cause validation, so leaving the import box this way never adjusts
			// the reject name.
			ofdImportReject.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			ofdImportReject.Dispose();
			// Setting DialogResult closes the modal form, and vbShowDialog then returns false.
			DialogResult = DialogResult.Cancel;
		}		// private void btnCancel_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Leaving the import box gives an extensionless reject name the import's extension:
		/// "C:\out\bad" plus ".csv". A blank reject name stays blank.
		/// </summary>
		private void txtImport_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtReject.Text != string.Empty && GetFileExtension( txtReject.Text ) == string.Empty)
			{
				txtReject.Text = txtReject.Text + GetFileExtension( txtImport.Text );
			}
		}		// private void txtImport_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		/// <summary>
		/// Start is disabled while either box is blank, but both are checked again here before any
		/// import work.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// validate input fields first
			if (txtImport.Text == string.Empty)
			{
				MessageBox.Show(mresourceManager.GetString("ERR_RM_4002_IMPORT_FILE_BLANK"), 
					mresourceManager.GetString("ERR_MESSAGE_TITLE"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (txtReject.Text == string.Empty)
			{
				MessageBox.Show(mresourceManager.GetString("ERR_RM_4003_REJECT_FILE_BLANK"), 
					mresourceManager.GetString("ERR_MESSAGE_TITLE"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				// The paths are assigned inside the outer try, so a FileNotFoundException from
				// these setters or from ProcessImport gets the localized cannot-read message.
				mimportObject.ImportFile = txtImport.Text;
				mimportObject.RejectFile = txtReject.Text;
			
			
				try
				{
					// The first attempt passes true. On AlreadyImportedException the user is
					// asked, and only a Yes reruns with false; a No leaves DialogResult unset and
					// the dialog open.
					mimportObject.ProcessImport(true);
					DialogResult = DialogResult.OK;
				}
				catch (AlreadyImportedException x)
				{
					if (MessageBox.Show( x.Message, Application.ProductName, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// Exceptions from this second run are not caught by the inner handlers;
						// they reach the outer catches.
						mimportObject.ProcessImport(false);
						DialogResult = DialogResult.OK;
					}
				}
				catch (ImportDataError x)
				{
					MessageBox.Show( x.Message, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// A data error closes the dialog as cancelled. The outer catches instead keep
					// it open so the paths can be corrected.
					DialogResult = DialogResult.Cancel;
				}
			}
			catch (FileNotFoundException x)
			{
				// The missing file's name is the first format argument of the resource message.
				string strMessage = string.Format(mresourceManager.GetString("ERR_RM4001_CANNOT_READ_FILE"), x.FileName);
				MessageBox.Show( strMessage, 
					mresourceManager.GetString("ERR_MESSAGE_TITLE"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (ApplicationException x)
			{
				MessageBox.Show( x.Message, 
					mresourceManager.GetString("ERR_MESSAGE_TITLE"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				
			}
			catch (Exception x)
			{
				MessageBox.Show( x.Message, 
					"Import Error Occurred",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				
			}
		}		// private void btnStart_Click(object sender, System.EventArgs e)
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			string strHelpFile;
			string strHelpId;
		
			// compile the help path and help id
			strHelpFile = Path.GetDirectoryName(Application.ExecutablePath);
			// The help topic depends on the exact title text; any other title opens the help file
			// with an empty topic id.
			switch(mstrTitle)
			{
                case "Import Charges":
					strHelpId = ImportStringTable.IMPORT_CHARGES_HELP;
					break;
				case "Import Payments":
					strHelpId = ImportStringTable.IMPORT_PAYMENTS_HELP;
					break;
				default:
					strHelpId = "";
					break;
			}
			// The help file is expected beside the running executable.
			Help.ShowHelp(this, strHelpFile + "\\RM.chm", HelpNavigator.Topic , strHelpId);
		}		// private void btnHelp_Click(object sender, System.EventArgs e)
		#endregion

		#region -  Private methods  -
		private void txtImport_TextChanged(object sender, System.EventArgs e)
		{
			if ( (txtReject.Text == null) ||
				(txtReject.Text == string.Empty) ||
				(txtReject.Text.IndexOf("_reject") >= 0 &&
				mstrOldImportText == txtReject.Text.Substring(0, txtReject.Text.IndexOf("_reject"))) )
			{
				if (txtImport.Text != string.Empty)
				{
					if (GetFileExtension(txtImport.Text) != string.Empty)
					{
						// "_reject" goes before the last dot: "C:\d\pay.csv" becomes
						// "C:\d\pay_reject.csv".
						txtReject.Text = txtImport.Text.Substring(0, txtImport.Text.LastIndexOf(".")) + 
							"_reject" + txtImport.Text.Substring(txtImport.Text.LastIndexOf("."));
					}
					else
					{
						// Without an extension the suffix is appended: "C:\d\pay" becomes
						// "C:\d\pay_reject".
						txtReject.Text = txtImport.Text + "_reject";
					}
				}
			}
			if ( txtImport.Text == string.Empty && txtReject.Text != string.Empty &&
				txtReject.Text.IndexOf("_reject") > 0 &&
				txtReject.Text.Substring(0, txtReject.Text.IndexOf("_reject")) == mstrOldImportText)
			{
				txtReject.Text = string.Empty;
				return;
			}

			// The stem is saved only after the comparisons above, so they always see the previous
			// value: "C:\d\pay.csv" stores "C:\d\pay".
			mstrOldImportText = txtImport.Text.Substring(0, txtImport.Text.Length - GetFileExtension(txtImport.Text).Length);
			if (txtImport.Text == string.Empty || txtReject.Text == string.Empty)
			{
				btnStart.Enabled = false;
			}
			else
			{
				btnStart.Enabled = true;
			}
		}		// private void txtImport_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Returns the text from the last dot, dot included, for example ".csv". It returns empty
		/// when there is no dot, when the dot is the first character, or when the dot lies before
		/// the last backslash: for "C:\a.b\file" the dot at 4 precedes the backslash at 6.
		/// </summary>
		private string GetFileExtension(string strFilePath)
		{
			int intPosition = strFilePath.LastIndexOf(".");
			int intLastPathPosition;

			if (intPosition <= 0)
			{
				return string.Empty;
			}
			intLastPathPosition = strFilePath.LastIndexOf("\\");
			if (intPosition < intLastPathPosition)
			{
				return string.Empty;
			}
			return strFilePath.Substring(intPosition);
		}		// private string GetFileExtension(string strFilePath)
		#endregion

		#region -  IImportDialog methods  -
		public bool vbShowDialog()
		{
			// Note:  This just calls ShowDialog.  If I don't include it, vb.Net will only see the ShowDialog method in
			//		Forms.dll, not my Dll.  Using ShowDialog avoids an initial call to ShowDialog only
			//		to call Show through the .Net Reflection API.
			if (ShowDialog() == DialogResult.OK)
				return true;	// success
			else
				return false;	// failure
		}		// public bool vbShowDialog()
		#endregion

		/// <summary>
		/// Applies the same enable rule as the import box, so editing either box keeps Start in
		/// step.
		/// </summary>
		private void txtReject_TextChanged(object sender, System.EventArgs e)
		{
			if (txtImport.Text == string.Empty || txtReject.Text == string.Empty)
			{
				btnStart.Enabled = false;
			}
			else
			{
				btnStart.Enabled = true;
			}
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            // The base call disposes the form's window and the child controls added to it.
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtImport = new System.Windows.Forms.TextBox();
            this.txtReject = new System.Windows.Forms.TextBox();
            this.lblReject = new System.Windows.Forms.Label();
            this.lblImport = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnRejectBrowse = new System.Windows.Forms.Button();
            this.btnImportBrowse = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.ofdImportReject = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // txtImport
            // 
            this.txtImport.Location = new System.Drawing.Point(86, 71);
            this.txtImport.Name = "txtImport";
            this.txtImport.Size = new System.Drawing.Size(388, 20);
            this.txtImport.TabIndex = 2;
            this.txtImport.Validating += new System.ComponentModel.CancelEventHandler(this.txtImport_Validating);
            this.txtImport.TextChanged += new System.EventHandler(this.txtImport_TextChanged);
            // 
            // txtReject
            // 
            this.txtReject.Location = new System.Drawing.Point(86, 122);
            this.txtReject.Name = "txtReject";
            this.txtReject.Size = new System.Drawing.Size(388, 20);
            this.txtReject.TabIndex = 5;
            this.txtReject.TextChanged += new System.EventHandler(this.txtReject_TextChanged);
            // 
            // lblReject
            // 
            this.lblReject.AutoSize = true;
            this.lblReject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReject.Location = new System.Drawing.Point(12, 125);
            this.lblReject.Name = "lblReject";
            this.lblReject.Size = new System.Drawing.Size(68, 13);
            this.lblReject.TabIndex = 4;
            this.lblReject.Text = "&Reject File";
            // 
            // lblImport
            // 
            this.lblImport.AutoSize = true;
            this.lblImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImport.Location = new System.Drawing.Point(12, 74);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(66, 13);
            this.lblImport.TabIndex = 1;
            this.lblImport.Text = "&Import File";
            // 
            // btnStart
            // 
            this.btnStart.Enabled = false;
            this.btnStart.Location = new System.Drawing.Point(318, 175);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "&Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Location = new System.Drawing.Point(399, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(480, 175);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 9;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnRejectBrowse
            // 
            this.btnRejectBrowse.CausesValidation = false;
            this.btnRejectBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRejectBrowse.Location = new System.Drawing.Point(487, 117);
            this.btnRejectBrowse.Name = "btnRejectBrowse";
            this.btnRejectBrowse.Size = new System.Drawing.Size(68, 25);
            this.btnRejectBrowse.TabIndex = 6;
            this.btnRejectBrowse.Text = "Browse...";
            this.btnRejectBrowse.UseVisualStyleBackColor = true;
            this.btnRejectBrowse.Click += new System.EventHandler(this.btnRejectBrowse_Click);
            // 
            // btnImportBrowse
            // 
            this.btnImportBrowse.CausesValidation = false;
            this.btnImportBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportBrowse.Location = new System.Drawing.Point(487, 66);
            this.btnImportBrowse.Name = "btnImportBrowse";
            this.btnImportBrowse.Size = new System.Drawing.Size(68, 25);
            this.btnImportBrowse.TabIndex = 3;
            this.btnImportBrowse.Text = "Browse...";
            this.btnImportBrowse.UseVisualStyleBackColor = true;
            this.btnImportBrowse.Click += new System.EventHandler(this.btnImportBrowse_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(194, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Please select the file you wish to import.\r\n";
            // 
            // ofdImportReject
            // 
            this.ofdImportReject.Filter = "Import Files (*.csv, *.txt) |*.csv; *.txt|All files (*.*) |*.*";
            // 
            // frmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 210);
            this.ControlBox = false;
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnImportBrowse);
            this.Controls.Add(this.btnRejectBrowse);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblImport);
            this.Controls.Add(this.lblReject);
            this.Controls.Add(this.txtReject);
            this.Controls.Add(this.txtImport);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Payments";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
