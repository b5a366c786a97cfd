using System;
using System.Data;
using System.Runtime.InteropServices;
using ADODB;

namespace Sage.Messaging.CRE.ResidentialManagement.RMGLInterface
{
    /// <summary>
    /// Interface for GL/RM messages with variant type return type
    /// </summary>
    [Guid("34E889DA-6CE9-4550-B983-3D30EA8A80C7")]
    public interface IRMGLInterface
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
        /// <returns>Dataset with base accounts</returns>
        DataSet GetBaseAccounts();

        /// <summary>
        /// Gets General Ledger prefixes
        /// </summary>
        /// <returns>Dataset with prefixes</returns>
        DataSet GetGLPrefixes();

        /// <summary>
        /// Gets the unformatted General Ledger prefixes
        /// </summary>
        /// <returns></returns>
        DataSet GetUnformattedGLPrefixes();

        /// <summary>
        /// Gets list of Journals for the GL connected to the database
        /// </summary>
        /// <returns>Dataset with journals</returns>
        DataSet GetJournals();

        /// <summary>
        /// Gets budget descriptions
        /// </summary>
        /// <returns>Dataset with budget descriptions</returns>
        DataSet GetBudgetDescriptions();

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
        /// Unformats a formattedbase account
        /// </summary>
        /// <param name="FormattedBaseAccount">Formatted base account</param>
        /// <returns>Unformatted base account</returns>
        string UnformatBaseAccount(string FormattedBaseAccount);

        /// <summary>
        /// Unformat an account with suffix
        /// </summary>
        /// <param name="FormattedAccount"> Account to unformat </param>
        /// <returns> Unformatted account </returns>
        string UnformatAccount(string FormattedAccount);

        /// <summary>
        /// Checks if a account is valid
        /// </summary>
        /// <param name="FullUnformattedAccount">Account to check</param>
        /// <returns>True if valid, false if not</returns>
        bool IsValidAccount(string FullUnformattedAccount);

        /// <summary>
        /// Refreshes the account list
        /// </summary>
        void RefreshAccountList();

        /// <summary>
        /// Is a prefixed date valid in a specified section of the Calendar
        /// </summary>
        /// <param name="Prefix">Formatted prefix</param>
        /// <param name="Date">Date</param>
        /// <returns>String of date in section</returns>
        string IsCalendarDate(string Prefix, string Date);

        /// <summary>
        /// Validates an accounting date
        /// </summary>
        /// <param name="Prefix">Formatted Prefix</param>
        /// <param name="Date">Date</param>
        /// <returns>Empty string or error code</returns>
        string ValidateAccountingDate(string Prefix, string Date);
        /// <summary>
        /// Builds a full account out of base, prefix, and suffix
        /// </summary>
        /// <param name="Prefix">Prefix</param>
        /// <param name="Base">Base account</param>
        /// <param name="Name">Account suffix</param>
        /// <returns></returns>
        string BuildAccount(string Prefix, string Base, string Name);

        /// <summary>
        /// Gets all full accounts
        /// </summary>
        /// <returns>Dataset of full accounts</returns>
        DataSet GetFullAccounts();

        /// <summary>
        /// Get all full accounts for a prefix
        /// </summary>
        /// <param name="strPrefix"> Unformatted GL prefix </param>
        /// <returns> Dataset of full accounts for the given prefix </returns>
        DataSet GetAccountsByPrefix(string strPrefix);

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
        /// Checks if a formatted account is a valid balance sheet account
        /// </summary>
        /// <param name="FullFormattedAccount">Account to check</param>
        /// <returns>True if valid, false if not</returns>
        bool IsValidBSAccount(string FullFormattedAccount);
    }
}
