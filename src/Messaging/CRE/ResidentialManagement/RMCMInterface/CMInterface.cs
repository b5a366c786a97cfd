using System;
using System.Data;
using System.Runtime.InteropServices;
using Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface;

namespace Sage.Messaging.CRE.ResidentialManagement.RMCMInterface
{
	/// <summary>
	/// COM callers bind to this fixed class identifier, so changing it breaks existing
	/// registrations.
	/// </summary>
	[Guid("115A896C-8061-4316-8EED-EA7306A04A05")]
	public class CMInterface : RMAppInterface, IRMCMInterface, IRMCMInterfaceRS
	{
		public CMInterface()
		{
			// This is the target application for every message this class sends, and the recordset
			// conversion names the same application.
			MessagedApp = "CMMessaging";			
		}
				
		#region Public Methods

		/// <summary>
		/// Gets a list of bank accounts with Res Man enabled for use.
		/// </summary>
		/// <returns>List of Bank accounts with Res Man enabled for use.</returns>
		public DataSet getBankAccounts()
		{	
			return ExecMessage(RMCMStaticStrings.MSG_GET_BANK_ACCOUNTS,
					"Get", RMCMStaticStrings.GET_RESPONSE_TABLE_BANKACCOUNT, 
					RMCMStaticStrings.ERR_EX_NOBANKACCOUNTSEXIST);			
		}

		/// <summary>
		/// Gets a list of bank accounts with Res Man enabled for use, as a recordset.
		/// </summary>
		/// <returns>List of Bank accounts with Res Man enabled for use, as a recordset.</returns>
		[System.CLSCompliant(false)]
		public ADODB.Recordset getBankAccountsRS()
		{			
			// This builds on getBankAccounts, so any exception it raises reaches the caller before
			// the conversion starts.
			DataSet ds = this.getBankAccounts();
			return DataTableToRS(ds, RMCMStaticStrings.GET_RESPONSE_TABLE_BANKACCOUNT, "CMMessaging");
		}
		#endregion // Public Methods
		
		#region Protected Methods
		/// <summary>
		/// Exceptions the base class builds through this hook come out as RMCMInterfaceException.
		/// </summary>
		protected override ApplicationException CreateAppIntException(string message)
		{			
			return new RMCMInterfaceException(message);
		}
		#endregion // Protected Methods
	}

	#region RMCMInterfaceException

	[Serializable()]
	public class RMCMInterfaceException : System.ApplicationException
	{
		#region Constructors
		public RMCMInterfaceException() : base()
		{			
		}
		public RMCMInterfaceException(string message) : base(message)
		{			
		}
		public RMCMInterfaceException(string message, Exception inner) : base(message, inner)
		{
		}
		#endregion // Constructors

	}

	#endregion // RMCMInterfaceException

	/// <summary>
	/// The request asks only for Description and Value, for accounts filtered to ClientID RM.
	/// </summary>
	public class RMCMStaticStrings
	{		
		//Message to be passed to CM Messaging to get the available bank accounts. 
		public const string MSG_GET_BANK_ACCOUNTS = 
			"<Message>"
			+ "<Get " 
			+ "Entity=\"BankAccount\""
			+ ">"
			+ "<Filter>"
			+ "<Properties>"
			+ "<Property Name=\"ClientID\" Value=\"RM"
			+ "\" />"
			+ "</Properties>"
			+ "</Filter>"
			+ "<Properties>"
			+ "<Property Name" 
			+ "=\"Description\"" + " />"
			+ "<Property Name" 
			+ "=\"Value\"" + " />"
			+ "</Properties>"
			+ "</Get>"
			+ "</Message>";

		/// <summary>
		/// This matches the Entity requested in MSG_GET_BANK_ACCOUNTS and names the table read for
		/// both the DataSet and the recordset results.
		/// </summary>
		public const string GET_RESPONSE_TABLE_BANKACCOUNT = "BankAccount";
		public const string ERR_EX_NOBANKACCOUNTSEXIST = 
			"No Bank Accounts have been enabled for Residential Management" 
			+ " in Cash Management.\n";
		public const string ERR_EX_MISSINGRESPONSE = "Missing message response table.\n";
		public const string ERR_EX_ERRORSINRESPONSE = "Errors in response.\n";
		public const string RESPONSE_TABLE_MESSAGERESPONSE = "MessageResponse";
		public const string RESPONSE_TABLE_ERRORS = "Errors";
		public const string RESPONSE_TABLE_ERROR = "Error";		
	}
}
