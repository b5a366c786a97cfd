using System;
using System.Runtime.InteropServices;
using ADODB;

namespace Sage.Messaging.CRE.ResidentialManagement.RMGLInterface
{
    /// <summary>
    /// Interface for GL/RM messages
    /// </summary>
    [CLSCompliant(false)]
    [Guid("2ECA43CE-721A-48f4-83C5-C569EAAAAF4C")]
    
    public interface IRMGLInterfaceRS
    {
        /// <summary>
        /// Initializes the interface
        /// </summary>
        /// <param name="Path">Path to MessagingConfiguration File</param>
        /// <param name="User">User name for login (optional opass="false" ignored if user==null)</param>
        /// <param name="Password">Password (required for login)</param>
        void Initialize(string Path, string User, string Password);

        /// <summary>
        /// Gets base accounts from the GL
        /// </summary>
        /// <returns>Recordset with base accounts</returns>
		[CLSCompliant(false)]
		Recordset GetBaseAccountsRS();

        /// <summary>
        /// Gets General Ledger prefixes
        /// </summary>
        /// <returns>Recordset with prefixes</returns>
        Recordset GetGLPrefixesRS();

        /// <summary>
        /// Gets list of Journals for the GL connected to the database
        /// </summary>
        /// <returns>Recordset with journals</returns>
        Recordset GetJournalsRS();

        /// <summary>
        /// Gets budget descriptions
        /// </summary>
        /// <returns>Recordset with budget descriptions</returns>
        Recordset GetBudgetDescriptionsRS();

        /// <summary>
        /// Checks if any resources are available
        /// </summary>
        void CheckResourceAccessibility();

        /// <summary>
        /// Gets the year end date for the given prefix
        /// </summary>
        /// <param name="prefix">Prefix</param>
        /// <returns>Year end DateTime</returns>
        DateTime GetYEDate(string prefix);

        /// <summary>
        /// Gets the period end date for the given prefix
        /// </summary>
        /// <param name="prefix">Prefix</param>
        /// <returns>Period end DateTime</returns>
        DateTime GetPEDate(string prefix);

        /// <summary>
        /// Gets the accounting method
        /// </summary>
        /// <returns>Accounting method</returns>
        string GetAccountingMethod();


        /// <summary>
        /// Formats an unformatted account
        /// </summary>
        /// <param name="UnformattedAccount">Account to format</param>
        /// <returns>Formatted account</returns>
        string FormatAccount(string UnformattedAccount);

        /// <summary>
        /// Unformats a formattedbase account
        /// </summary>
        /// <param name="FormattedBaseAccount">Formatted base account</param>
        /// <returns>Unformatted base account</returns>
        string UnformatBaseAccount(string FormattedBaseAccount);

        /// <summary>
        /// Unformat a formatted prefix
        /// </summary>
        /// <param name="FormattedPrefix">Prefix to unformat</param>
        /// <returns>Unformatted prefix</returns>
        string UnformatPrefix(string FormattedPrefix);

        /// <summary>
        /// Formats an unformatted prefix
        /// </summary>
        /// <param name="UnformattedPrefix">Prefix to format</param>
        /// <returns>Formatted prefix</returns>
        string FormatPrefix(string UnformattedPrefix);

        /// <summary>
        /// Checks if a account is valid
        /// </summary>
        /// <param name="FullUnformattedAccount">Account to check</param>
        /// <returns>True if valid, false if not</returns>
		/// <remarks>Everything is a valid account except prefix and base accounts</remarks>
		bool IsValidAccount(string FullUnformattedAccount);


        /// <summary>
        /// Is a prefixed date valid in a specified section of the Calendar
        /// </summary>
        /// <param name="Prefix">Formatted prefix</param>
        /// <param name="Date">Date</param>
        /// <returns>String of date in section</returns>
        string IsCalendarDate(string Prefix, string Date);

        /// <summary>
        /// Refreshes the account list
        /// </summary>
        void RefreshAccountList();

        /// <summary>
        /// Gets the unformatted General Ledger prefixes
        /// </summary>
        /// <returns></returns>
        Recordset GetUnformattedGLPrefixesRS();

        /// <summary>
        /// Validates an accounting date for a prefix. This is the recordset interface's copy of the
        /// same member on IRMGLInterface, where Prefix is documented as formatted and the result as
        /// an empty string or an error code. Callers should treat an empty result as "date
        /// accepted" and any other value as a code to report. In MSG_VALIDATE_ACCOUNTING_DATE the
        /// prefix fills {0} and the date fills {1}, although Date appears first in the text. The
        /// arguments must therefore be passed to string.Format as prefix and then date, not in the
        /// order they appear. The reply is read from the MessageResponse table, using its Status
        /// and Code columns.
        /// </summary>
        string ValidateAccountingDate(string Prefix, string Date);
        /// <summary>
        /// Add a batch of transactions to the post
        /// </summary>
        /// <param name="rstTransactions">Recordset of transactions</param>
        /// <param name="summary">Use summary transactions?</param>
        /// <exception cref="ApplicationException">if unable to post</exception>
        void AddTransactionsToBatchRS(Recordset rstTransactions, bool summary);

        /// <summary>
        /// Reserves GL resources
        /// </summary>
        /// <param name="bCreateEntries">true to create GL entries; false to return</param>
        /// <returns>reserved accounts</returns>
        string ReserveResources(bool bCreateEntries);

        /// <summary>
        /// Releases GL resources
        /// </summary>
        /// <returns>released account</returns>
        string ReleaseResources();

        /// <summary>
        /// Starts the batch
        /// </summary>
        void StartPost();

        /// <summary>
        /// Ends the batch transmission
        /// </summary>
        void EndBatch();
		        
        /// <summary>
        /// Sets up Batch with ID and BatchSource
        /// </summary>
        /// <param name="BatchID">Batch ID</param>
        /// <param name="BatchSource">Batch Source</param>
        void StartBatch(string BatchID, string BatchSource);

        /// <summary>
        /// Posts the batch
        /// </summary>
        /// <returns>Message response</returns>
        string Post();
		/// <summary>
		/// Builds a full account out of base, prefix, and suffix
		/// </summary>
		/// <param name="Prefix">Prefix</param>
		/// <param name="Base">Base account</param>
		/// <param name="Name">Account suffix</param>
		/// <returns></returns>
		string BuildAccount(string Prefix, string Base, string Name);

		/// <summary>
		/// Unformat an account with suffix
		/// </summary>
		/// <param name="FormattedAccount"></param>
		/// <returns></returns>
		string UnformatAccount(string FormattedAccount);
		
		/// <summary>
		/// Gets all full accounts
		/// </summary>
		/// <returns>Recordset of full accounts</returns>
		Recordset GetFullAccountsRS();

		/// <summary>
		/// Get all full accounts for a prefix
		/// </summary>
		/// <param name="strPrefix"> Unformatted GL prefix </param>
		/// <returns> Recordset of full accounts for the given prefix </returns>
		Recordset GetAccountsByPrefixRS(string strPrefix);

		/// <summary>
		/// Gets the future balance
		/// </summary>
		/// <param name="strFullAccount"> Full account to retrieve the balance for </param>
		/// <param name="strAccountingMethod"> Accounting method </param>
		/// <param name="strPrefix"> Prefix of the full account (formatted) </param>
		/// <returns> Message response </returns>
		string  GetFutureBalance(string strFullAccount, string strAccountingMethod, string strPrefix);
			

		/// <summary>
		/// Gets a rolling budget
		/// </summary>
		/// <param name="strFullAccount"> Unformatted account </param>
		/// <param name="strAsOf"> Date to check rolling budget as of </param>
		/// <param name="strBudgetType"> Budget type (CashBased or AccrualBased) </param>
		/// <param name="strAccountingMethod"> Accounting method </param>
		/// <returns> Message response as formatted string </returns>
		string GetRollingBudget(string strFullAccount, string strAsOf, string strBudgetType, string strAccountingMethod);
			
		/// <summary>
		/// Calls annual budget method
		/// </summary>
		/// <param name="strFullAccount"> Unformatted account </param>
		/// <param name="dteBudgetYear"> Date/Year of the annual budget </param>
		/// <param name="strBudgetType"> Budget type (CashBased or AccrualBased) </param>
		/// <param name="strAccountingMethod"> Accounting method </param>
		/// <returns> Message response as a formatted string </returns>
		string GetAnnualBudget(string strFullAccount, System.DateTime dteBudgetYear, 
			string strBudgetType, string strAccountingMethod);
				

		/// <summary>
		/// Gets activity
		/// </summary>
		/// <param name="strAccount"> Unformatted full account </param>
		/// <param name="strDate"> Date </param>
		/// <returns> Message response as formatted string</returns>
		string GetActivity(string strAccount, string strDate);

		/// <summary>
        /// Start the wait cursor during a long process
        /// </summary>
        /// <param name="strWaitString"> The string to display while waiting </param>
        void startWaitProgress(string strWaitString);
            

        /// <summary>
        /// Suspend and end the wait cursor
        /// </summary>
        void stopWaitProgress();


		/// <summary>
		/// Checks whether an account is a valid balance sheet account. Unlike IsValidAccount, which
		/// takes an unformatted full account, this member takes a formatted one. Passing an
		/// unformatted value here, or a formatted one to IsValidAccount, can therefore produce a
		/// wrong answer without any error. Both interfaces declare this member with the same
		/// signature, so a class that implements both can share one body.
		/// </summary>
		bool IsValidBSAccount(string FullFormattedAccount);
  }
}
