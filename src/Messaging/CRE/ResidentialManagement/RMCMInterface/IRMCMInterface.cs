using System;
using System.Data;
using System.Runtime.InteropServices;

namespace Sage.Messaging.CRE.ResidentialManagement.RMCMInterface
{
	/// <summary>
	/// Exposes function prototypes for messages to be sent/received
	/// to/from Cash Management application. [C#]
	/// </summary>
	[Guid("C57904EC-DC92-4434-BF5D-16088292572D")]
	public interface IRMCMInterface
	{		
		#region Initialize Message Processing
		/// <summary>
		/// Initialize Messaging
		/// </summary>
		/// <param name="Path">Path where the .cfg file resides.</param>
		/// <param name="User">Window login.</param>
		/// <param name="Password">Password for login.</param>
		/// <remarks>Parameters must contain information when calling this function.
		/// </remarks>
		void Initialize(string Path, string User, string Password);
		#endregion // Initialize Message Processing
		#region Cash Management Message Functions
		/// <summary>
		/// This returns the bank accounts that Cash Management has enabled for Residential
		/// Management, and COM callers wanting an ADO recordset use IRMCMInterfaceRS instead.
		/// </summary>
		DataSet getBankAccounts();
		#endregion // Cash Management Messages
	}
}
