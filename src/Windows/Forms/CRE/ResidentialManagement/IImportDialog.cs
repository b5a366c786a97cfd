/*
 * Declares a dialog contract with a fixed COM GUID. InitializeWindow passes in a title and an
 * IImport object, and vbShowDialog reports the outcome as a bool.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Sage.Business.CRE.ResidentialManagement;

namespace Sage.Windows.Forms.CRE.ResidentialManagement
{
	[Guid("64730B18-C7D1-4db3-8E6F-990EEC5E608A")]
	public interface IImportDialog
	{
		void InitializeWindow(string title, IImport importObject);
		bool vbShowDialog();
	}
}
