/*
 * Recordset-returning counterpart of IRMCMInterface; CMInterface implements it by converting its
 * bank-account DataSet into an ADODB recordset.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Messaging.CRE.ResidentialManagement.RMCMInterface
{
	[System.CLSCompliant(false)]
	[Guid("FCEE947D-234B-4dc9-9E19-51818E69364E")]
	public interface IRMCMInterfaceRS
	{
		/// <summary>
		/// Matches IRMCMInterface.Initialize exactly, so one public method can implement both
		/// interfaces.
		/// </summary>
		void Initialize(string Path, string User, string Password);
		[CLSCompliant(false)]
		ADODB.Recordset getBankAccountsRS();
	}
}
