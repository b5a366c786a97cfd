/*
 * Declares a COM-tagged interface with a fixed GUID. Three of its methods each take a user,
 * password, server and database: Initialize, InitRM and InitializeInvalid. The fourth, ShowForm,
 * takes no arguments and returns a bool, so callers pass connection details through one of the
 * setup methods before showing the form.
 */
using System;
using System.Windows.Forms;

using System.Data.SqlClient;
using Microsoft.Win32;
using System.Runtime.InteropServices;


using Sage.Business.CRE.ResidentialManagement;
using Sage.Presentation.CRE.ResidentialManagement;

namespace Sage.Windows.Forms.CRE.ResidentialManagement
{
	/// <summary>
	/// Summary description for IRMDataFolderSettingsInterop.
	/// </summary>
	[Guid("74935B11-AFFF-44c7-9B4E-50F1C50F56F0")]
	public interface IRMDataFolderSettingsInterop
	{

		void Initialize(string User, string Password, string Server, string Database);
		void InitRM(string User, string Password, string Server, string Database);
		bool ShowForm();
		void InitializeInvalid(string User, string Password, string Server, string Database);

	}
}
