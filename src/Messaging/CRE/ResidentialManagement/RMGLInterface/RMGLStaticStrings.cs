using System;
using System.Linq;

namespace Sage.Messaging.CRE.ResidentialManagement.RMGLInterface
{
    /// <summary>
    /// Class that contains constants used for GL mesage response processing
    /// </summary>
    public class RMGLStaticStrings
    {
        #region NON-POST Messages

        /// <summary>
        /// Message to cause Gl to throw an exception if its resources all being used
        /// </summary>
        public const string MSG_CHECK_RESOURCE_ACCESSIBILITY = "<Message><CheckResourceAccessibility /></Message>";

        /// <summary>
        /// Message to get the accounting method
        /// </summary>
        public const string MSG_GET_ACCOUNTING_METHOD = "<Message><GetAccountingMethod /></Message>";

        /// <summary>
        /// Message string to format an account parameter={accountValue}
        /// </summary>
        public const string MSG_FORMAT_ACCOUNT = "<Message><Format Value=\"{0}\" Section=\"FullAccount\" /></Message>";

        /// <summary>
        /// Message string to unformat an account parameter={formattedAccountValue}
        /// </summary>
        public const string MSG_UNFORMAT = "<Message><Unformat Value=\"{0}\" Section=\"{1}\" /></Message>";

        /// <summary>
        /// Message string to format a gl prefix parameter={prefixValue}
        /// </summary>
        public const string MSG_FORMAT = "<Message><Format Value=\"{0}\" Section=\"{1}\" /></Message>";

        /// <summary>
        /// Message string for IsCalendarDate parameter= 1. Prefix 2. Date
        /// </summary>
        public const string MSG_ISCALENDAR_DATE =
        "<Message Formatted=\"true\"><IsCalendarDate><Prefix Value=\"{0}\" Date=\"{1}\" /></IsCalendarDate></Message>";

        /// <summary>
        /// Message string for ValidateAccountingDate
        /// parameter= 1. Prefix 2. Accounting Date
        /// </summary>
        public const string MSG_VALIDATE_ACCOUNTING_DATE =
        "<Message Formatted=\"true\"><ValidateAccountingDate Date=\"{1}\" Prefix=\"{0}\"/></Message>";

        /// <summary>
        /// Message string for GetYearEndDate parameter={prefix}
        /// </summary>
        public const string MSG_GET_YE_DATE = "<Message><GetYEDate Prefix=\"{0}\" /></Message>";

        /// <summary>
        /// Message string for GetPeriodEndDate parameter={prefix}
        /// </summary>
        public const string MSG_GET_PED_DATE = "<Message><GetPeriodEndDate Prefix=\"{0}\"/></Message>";

        /// <summary>
        /// Message string for GetBaseAccounts
        /// </summary>
        public const string MSG_GET_BASE_ACCOUNTS =
        "<Message Formatted=\"true\"><Get Entity=\"BaseAccount\"><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /><Property Name=\"Type\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetFullAccounts
        /// </summary>
        public const string MSG_GET_FULL_ACCOUNTS =
        "<Message Formatted=\"true\"><Get Entity=\"FullAccount\"><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetFullAccounts by prefix
        /// </summary>
        public const string MSG_GET_FULL_ACCOUNTS_BY_PREFIX =
        "<Message Formatted=\"true\"><Get Entity=\"FullAccount\"><Filter><Properties><Property Name=\"Prefix\" Value=\"{0}\" /></Properties></Filter><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetPrefixes
        /// </summary>
        public const string MSG_GET_PREFIXES =
        "<Message Formatted=\"true\"><Get Entity=\"{0}\"><Properties><Property Name=\"Description\" /><Property Name=\"Value\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetPrefixes Unformatted
        /// </summary>
        public const string MSG_GET_PREFIXES_UNFORMATTED =
        "<Message Formatted=\"false\"><Get Entity=\"{0}\"><Properties><Property Name=\"Description\" /><Property Name=\"Value\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetJournals
        /// </summary>
        public const string MSG_GET_JOURNALS =
        "<Message><Get Entity=\"Journal\"><Properties><Property Name=\"Number\" /><Property Name=\"Title\" /></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetBudgetDescriptions
        /// </summary>
        public const string MSG_GET_BUDGETDESCRIPTIONS =
        "<Message><GetCustomDescriptions><GetCustomDescription Code=\"117\" /><GetCustomDescription Code=\"118\" /><GetCustomDescription Code=\"119\" /><GetCustomDescription Code=\"120\" /><GetCustomDescription Code=\"121\" /><GetCustomDescription Code=\"122\" /><GetCustomDescription Code=\"123\" /><GetCustomDescription Code=\"124\" /><GetCustomDescription Code=\"125\" /><GetCustomDescription Code=\"126\" /></GetCustomDescriptions></Message>";

        /// <summary>
        /// Message string for ReserveResources CreateEntries={0}
        /// </summary>
        public const string MSG_RESERVERESOURCES =
        "<Message><Post><ReserveResources CreateEntries=\"{0}\" InterfaceActive=\"true\" PostingMethod=\"Manual\" /></Post></Message>";

        /// <summary>
        /// Message string for ReleaseResources
        /// </summary>
        public const string MSG_RELEASERESOURCES =
        "<Message><Post><ReleaseResources/></Post></Message>";

        /// <summary>
        /// Message string for ValidateAccount
        /// </summary>
        public const string MSG_VALIDATE_ACCOUNT =
        "<Message><ValidateAccounts><Account Value=\"{0}\" /></ValidateAccounts></Message>";

        /// <summary>
        /// Message string for BuildAccount
        /// </summary>
        public const string MSG_BUILD_ACCOUNTS =
            "<Message><BuildAccounts><BuildAccount Name=\"{0}\" Prefix=\"{1}\" Base=\"{2}\" /></BuildAccounts></Message>";

        /// <summary>
        /// Message string for GetActivity
        /// </summary>
        public const string MSG_GETACTIVITY =
        "<Message><GetActivity Account=\"{0}\" Date=\"{1}\"/></Message>";

        /// <summary>
        /// Message string for GetFutureBalances
        /// </summary>
        public const string MSG_GET_FUTUREBALANCES =
        "<Message Formatted=\"true\"><Get Entity=\"FullAccount\"><Filter><Properties><Property Name=\"Prefix\" Value=\"{0}\" /></Properties></Filter><Properties><Property Name=\"Value\" /><Property Name=\"FutureBalanceAccrual\" /><Property Name = \"FutureBalanceCash\"/></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetAnnualBudget
        /// </summary>
        public const string MSG_GET_ANNUALBUDGET =
        "<Message Formatted=\"true\"><Get Entity=\"Budget\" ><Filter><Properties><Property Name=\"Type\" Value=\"{0}\" /><Property Name=\"Year\" Value=\"{1}\" /><Property Name=\"Account\" Value=\"{2}\" /></Properties></Filter><Properties><Property Name=\"Account\" /><Property Name=\"AnnualAccrual\" /><Property Name=\"AnnualCash\"/></Properties></Get></Message>";

        /// <summary>
        /// Message string for GetRollingBudget
        /// </summary>
        public const string MSG_GETROLLINGBUDGET = "<Message Formatted= \"true\"><GetRollingBudget Account=\"{0}\" Date=\"{1}\" BudgetType=\"{2}\" AccountingMethod=\"{3}\" /></Message>";

        /// <summary>
        /// GetPrefixSectionName message string
        /// </summary>
        public const string MSG_GETPREFIXSECTIONNAME = "<Message><GetPrefixSectionName /></Message>";

        #endregion

        #region POST Messages

        /// <summary>
        /// Message string for Post
        /// </summary>
        public const string MSG_POST = "<Message><Post><Process>{0}</Process></Post></Message>";

        /// <summary>
        /// Message string for posting a batch
        /// </summary>
        public const string MSG_POST_BATCH = "<Batch ID=\"{0}\" ApplicationOfOrigin=\"{1}\" Description=\"{2}\" BatchSource=\"{3}\"><TransactionList>{4}</TransactionList></Batch>";

        /// <summary>
        /// Message string for posting transactions
        /// </summary>
        public const string MSG_POST_TRANSACTION =
            "<Transaction AccountingDate=\"{0}\" Journal=\"{1}\" Amount=\"{2}\" AccountingMethod=\"{3}\">{4}</Transaction>";

        /// <summary>
        /// Message string for posting transactions with no journal
        /// </summary>
        public const string MSG_POST_TRANSACTION_NO_JOURNAL =
            "<Transaction AccountingDate=\"{0}\" Amount=\"{1}\" AccountingMethod=\"{2}\">{3}</Transaction>";

        /// <summary>
        /// Message string for posting transaction accounts
        /// </summary>
        public const string MSG_POST_TRANSACTION_ACCOUNTS =
            "<{0} Account=\"{1}\" Summary=\"{2}\" Reference1=\"{3}\" Reference2=\"{4}\" Description=\"{5}\" />";

        /// <summary>
        /// Post response table name
        /// </summary>
        public const string POST_TABLE_RECAP = "Recap";

        /// <summary>
        /// Post response column name
        /// </summary>
        public const string POST_COLUMN_NAME = "Name";

        /// <summary>
        /// Post response table name
        /// </summary>
        public const string POST_TABLE_WARNINGS = "Warnings";
        #endregion

        #region POST Strings
        /// <summary>
        /// String constant for Prefix A
        /// </summary>
        public const string PREFIXA = "PrefixA";

        /// <summary>
        /// String constant for Prefix A-B
        /// </summary>
        public const string PREFIXAB = "PrefixAB";

        /// <summary>
        /// String constant for Prefix A-B-C
        /// </summary>
        public const string PREFIXABC = "PrefixABC";

        /// <summary>
        /// Value string when prefix is not used
        /// </summary>
        public const string PREFIX_NOT_USED = "Not used";

        /// <summary>
        /// String constant for Base suffix
        /// </summary>
        public const string BASE_SUFFIX = "BaseSuffix";

        /// <summary>
        /// String constant for full account
        /// </summary>
        public const string FULL_ACCOUNT = "FullAccount";

        /// <summary>
        /// String constant for debit
        /// </summary>
        public const string DEBIT = "Debit";

        /// <summary>
        /// String constant for credit
        /// </summary>
        public const string CREDIT = "Credit";

        /// <summary>
        /// String constant for intercompany receivable
        /// </summary>
        public const string INTERCOMPANYRECEIVABLE = "IntercompanyReceivable";

        /// <summary>
        /// String constant for intercompany payable
        /// </summary>
        public const string INTERCOMPANYPAYABLE = "IntercompanyPayable";

        #endregion

        #region Generic message response strings

        // message response table
        /// <summary>
        /// Response table name MessageResponse
        /// </summary>
        public const string RESPONSE_TABLE_MESSAGERESPONSE = "MessageResponse";

        // message response columns

        /// <summary>
        /// Respone table name Message
        /// </summary>
        public const string RESPONSE_TABLE_MESSAGE = "Message";

        /// <summary>
        /// Response table name Errors
        /// </summary>
        public const string RESPONSE_TABLE_ERRORS = "Errors";

        /// <summary>
        /// Response table name Error
        /// </summary>
        public const string RESPONSE_TABLE_ERROR = "Error";

        /// <summary>
        /// Response table name Warning
        /// </summary>
        public const string RESPONSE_TABLE_WARNING = "Warning";

        /// <summary>
        /// Response column name Code
        /// </summary>
        public const string RESPONSE_COLUMN_CODE = "Code";

        /// <summary>
        /// Response column name Status
        /// </summary>
        public const string RESPONSE_COLUMN_STATUS = "Status";

        #endregion

        #region Get message response strings
        /// <summary>
        /// Get response table name base accounts
        /// </summary>
        public const string GET_RESPONSE_TABLE_BASE = "Base";

        /// <summary>
        /// Get response table account
        /// </summary>
        public const string GET_RESPONSE_TABLE_ACCOUNT = "Account";

        /// <summary>
        /// Get response column name number
        /// </summary>
        public const string GET_RESPONSE_COLUMN_NUMBER = "Number";

        /// <summary>
        /// Get response column name value
        /// </summary>
        public const string GET_RESPONSE_COLUMN_VALUE = "Value";

        /// <summary>
        /// Get response column name title
        /// </summary>
        public const string GET_RESPONSE_COLUMN_TITLE = "Title";

        /// <summary>
        /// Get response column name description
        /// </summary>
        public const string GET_RESPONSE_COLUMN_DESCRIPTION = "Description";

        /// <summary>
        /// Get response column name future balance cash
        /// </summary>
        public const string GET_RESPONSE_COLUMN_FUTUREBALANCECASH = "FutureBalanceCash";

        /// <summary>
        /// Get response column name future balance accrual
        /// </summary>
        public const string GET_RESPONSE_COLUMN_FUTUREBALANCEACCRUAL = "FutureBalanceAccrual";
        #endregion

        #region Format message response strings
        /// <summary>
        /// Format response table name "Formatted"
        /// </summary>
        public const string FORMAT_RESPONSE_TABLE_FORMATTED = "Formatted";

        /// <summary>
        /// Format response column name "Value"
        /// </summary>
        public const string FORMAT_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region Unformat message response strings
        /// <summary>
        /// Unformat response table name "Unformatted"
        /// </summary>
        public const string UNFORMAT_RESPONSE_TABLE_UNFORMATTED = "Unformatted";

        /// <summary>
        /// Unformat response column name "Value"
        /// </summary>
        public const string UNFORMAT_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetAccountingMethod message response strings
        /// <summary>
        /// Response table name for Get Accounting Method
        /// </summary>
        public const string GETACCOUNTINGMETHOD_RESPONSE_TABLE_ACCOUNTINGMETHOD = "AccountingMethod";

        /// <summary>
        /// Response column name for Get Accounting Method
        /// </summary>
        public const string GETACCOUNTINGMETHOD_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetYEDate message response strings
        /// <summary>
        /// Response table name for Get YE Date
        /// </summary>
        public const string GETYEDATE_RESPONSE_TABLE_DATE = "Date";

        /// <summary>
        /// Response column name for Get YE Date
        /// </summary>
        public const string GETYEDATE_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetPEDate message response strings
        /// <summary>
        /// Response tablename for GetPEDate
        /// </summary>
        public const string GETPEDATE_RESPONSE_TABLE_DATE = "Date";

        /// <summary>
        /// Response column name for GetPEDate
        /// </summary>
        public const string GETPEDATE_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetPrefixSectionName message response strings
        /// <summary>
        /// Response table name for GetPrefixSectionName
        /// </summary>
        public const string GETPREFIXSECTIONNAME_RESPONSE_TABLE_PREFIXSECTIONNAME = "PrefixSectionName";

        /// <summary>
        /// Response column name for GetPrefixSectionName
        /// </summary>
        public const string GETPREFIXSECTIONNAME_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetCustomDescription message response strings
        /// <summary>
        /// Response table name for Get Custom Description
        /// </summary>
        public const string GETCUSTOMDESCRIPTION_RESPONSE_TABLE_CUSTOMDESCRIPTION = "CustomDescription";

        /// <summary>
        /// Response column name for Get Custom Description
        /// </summary>
        public const string GETCUSTOMDESCRIPTION_RESPONSE_COLUMN_DESCRIPTION = "Description";

        /// <summary>
        /// Response column name for Get Custom Description
        /// </summary>
        public const string GETCUSTOMDESCRIPTION_RESPONSE_COLUMN_CODE = "Code";
        #endregion

        #region IsCalendarDate message response strings
        /// <summary>
        /// Response table name for IsCalendarDate
        /// </summary>
        public const string ISCALENDARDATE_RESPONSE_TABLE = "MessageResponse";

        /// <summary>
        /// Response column name for IsCalendarDate
        /// </summary>
        public const string ISCALENDARDATE_RESPONSE_COLUMN = "Status";
        #endregion

        #region ValidateAccountingDate message response strings
        /// <summary>
        /// Response table name for ValidateAccountingDate
        /// </summary>
        public const string VALIDATEACCOUNTINGDATE_RESPONSE_TABLE = "MessageResponse";

        /// <summary>
        /// Response column name for ValidateAccountingDate
        /// </summary>
        public const string VALIDATEACCOUNTINGDATE_RESPONSE_COLUMN = "Status";

        /// <summary>
        /// Response column name for ValidateAccountingDate
        /// </summary>
        public const string VALIDATEACCOUNTINGDATE_CODE_COLUMN = "Code";
        #endregion

        #region ReserveResources/ReleaseResources/CheckResourceAccessibility message response strings
        /// <summary>
        /// Response return param table name for ReserveResources and ReleaseResources
        /// </summary>
        public const string RESOURCE_RESPONSE_TABLE_RETURNPARAM = "ReturnParam";

        /// <summary>
        /// Response succeeded field for Reserve/Release Resources
        /// </summary>
        public const string RESOURCE_RESPONSE_SUCCEEDED = "Succeeded";

        /// <summary>
        /// Response table name for ReserveResources and ReleaseResources and CheckResourceAccessibility
        /// </summary>
        public const string RESOURCE_RESPONSE_TABLE = "MessageResponse";

        /// <summary>
        /// Response column name for ReserveResources and ReleaseResources and CheckResourceAccessibility
        /// </summary>
        public const string RESOURCE_RESPONSE_COLUMN = "Status";
        #endregion

        #region BuildAccount message response strings
        /// <summary>
        /// Response table name for FullAccount
        /// </summary>
        public const string BUILDACCOUNT_RESPONSE_TABLE_ACCOUNT = "FullAccount";

        /// <summary>
        /// Response column name for Value
        /// </summary>
        public const string BUILDACCOUNT_RESPONSE_COLUMN_VALUE = "Value";
        #endregion

        #region GetActivity message response strings
        /// <summary>
        /// Response table name for GetActivity
        /// </summary>
        public const string GETACTIVITY_RESPONSE_TABLE = "Activity";

        /// <summary>
        /// Response column name for Value
        /// </summary>
        public const string GETACTIVITY_RESPONSE_COLUMN_VALUE = "Amount";
        #endregion

        #region Exception strings
        /// <summary>
        /// String for missing message response
        /// </summary>
        public const string ERR_EX_MISSINGRESPONSE = "Missing message response table.\n";

        /// <summary>
        /// String for errors in the message response
        /// </summary>
        public const string ERR_EX_ERRORSINRESPONSE = "Errors in response.\n";

        /// <summary>
        /// String for missing base account
        /// </summary>
        public const string ERR_EX_NOBASEACCOUNTSEXIST = "No base accounts exist.\n";

        /// <summary>
        /// String for missing account
        /// </summary>
        public const string ERR_EX_NOACCOUNTSEXIST = "No accounts exist.\n";

        /// <summary>
        /// String for missing prefix names
        /// </summary>
        public const string ERR_EX_NOPREFIXNAMESEXIST = "No prefix names exist.\n";

        /// <summary>
        /// String for missing prefixes used
        /// </summary>
        public const string ERR_EX_NOPREFIXESUSED = "Prefixes not used.\n";

        /// <summary>
        /// String for missing prefixes used
        /// </summary>
        public const string ERR_EX_NOPREFIXESEXIST = "No prefixes exist.\n";

        /// <summary>
        /// String for no budget returned from GL
        /// </summary>
        public const string ERR_EX_NOBUDGETSRETURNED = "Unable to retrieve budget information.\n";

        /// <summary>
        /// String for no AccountingMethod returned
        /// </summary>
        public const string ERR_EX_NOACCOUNTINGMETHOD = "No accounting method returned in response.\n";

        /// <summary>
        /// String for missing Date
        /// </summary>
        public const string ERR_EX_NODATERETURNED = "No Date returned in response.\n";

        /// <summary>
        /// No fromatted item returned
        /// </summary>
        public const string ERR_EX_NOFORMATRETURNED = "No formatted item returned in reponse.\n";

        /// <summary>
        /// No unformatted item return
        /// </summary>
        public const string ERR_EX_NOUNFORMATRETURNED = "No unformatted item returned in reponse.\n";

        /// <summary>
        /// Unable to reserve GL resources
        /// </summary>
        public const string ERR_EX_RESERVERESOURCES = "Error Reserving Resources. \n";

        /// <summary>
        /// Unable to release GL resources
        /// </summary>
        public const string ERR_EX_RELEASERESOURCES = "Error Releasing Resources. \n";

        /// <summary>
        /// Some resource error but didn't tell us which one
        /// </summary>
        public const string ERR_EX_UNKNOWNRESOURCEERROR = "Unidentified error checking resource availablity.\n";

        /// <summary>
        ///  Unable to unformat prefix because the section number is invalid. 
        ///  The section number is validated against the current gl prefix configuration using 
        ///  exchange messages.
        /// </summary>
        public const string ERR_EX_INVALIDPREFIXSECTION = "Cannot unformat prefix section";
        /// <summary>
        /// Numeric code for the "no record for this budget" reply. It is kept as Int64 so it can be
        /// compared directly with a numeric code read from a reply, with no narrowing. The same
        /// number is written into the text of ERR_EX_MSG_NO_BUDGET_RECORD two lines below, so if
        /// either one changes, the other must change with it or the code and its message will
        /// disagree. These constants only name the value. Which budget request can return it, and
        /// what the caller does then, is decided by the code that reads the reply.
        /// </summary>
        public const Int64 ERR_EX_CODE_NO_BUDGET_RECORD = 9015;
        /// <summary>
        /// Numeric code for the "account is not marked to store budgets" reply. Like the code
        /// above, it is Int64 so it compares directly with a numeric reply code, and its number is
        /// repeated in the text of ERR_EX_MSG_DOES_NOT_STORE_BUDGETS. Keep the two in step. This is
        /// a separate condition from ERR_EX_NOBUDGETSRETURNED, which has no code of its own. A
        /// caller that must tell "no budget record" apart from "account stores no budgets" has to
        /// compare against these two values, not against that generic text.
        /// </summary>
        public const Int64 ERR_EX_ACCOUNT_DOES_NOT_STORE_BUDGETS = 12720;
        /// <summary>
        /// Message text that goes with ERR_EX_CODE_NO_BUDGET_RECORD. The leading "9015:" repeats
        /// that constant's value inside the text, so anyone who matches or displays this string
        /// sees the code without a second lookup. Unlike most of the exception strings in this
        /// region, it does not end with "\n". Code that joins several of these messages together
        /// will therefore not get a line break after this one.
        /// </summary>
        public const string ERR_EX_MSG_NO_BUDGET_RECORD = "9015: There is no record for this budget";
        /// <summary>
        /// Message text that goes with ERR_EX_ACCOUNT_DOES_NOT_STORE_BUDGETS. The leading "12720:"
        /// must match that constant's value. As with the message above, there is no trailing "\n",
        /// unlike the resource and response errors earlier in this region.
        /// </summary>
        public const string ERR_EX_MSG_DOES_NOT_STORE_BUDGETS= "12720: This account is not marked to store budgets";
        /// <summary>
        /// This error is thrown when invalid account is given to GetFutureBalances method. 
        /// </summary>
        public const string ERR_EX_ACCOUNTDOESNOTEXIST = "Get Future Balance: Account Does Not Exist";

        /// <summary>
        ///  Prefix setting required error: Accounts must have a valid value, account {0} must be set up in GL 
        /// </summary>
        public const string ERR_NO_ACCOUNTISREQUIRED = "123";

        /// <summary>
        ///  Prefix setting required error: Accounts must have a valid value, account {0} must be set up in GL 
        /// </summary>
        public const string ERR_EX_ACCOUNTISREQUIRED = "Account {0} must be set up in General Ledger.";

        /// <summary>
        /// The accounts on a transaction are blank
        /// </summary>
        public const string ERR_EX_ACCOUNTISBLANK = "The accounts on a transaction are blank. Please contact your system administrator.";


        #endregion

        #region SP_PostGLBatch_feilds_strings
        // Accounting method column.
        public const string FLD_SPPOSTGLBATCH_ACCOUNTING_METHOD = "AccountingMethod";

        // Accounting date column.
        public const string FLD_SPPOSTGLBATCH_ACCOUNTING_DATE = "Accounting_Date";

        // Accunt column.
        public const string FLD_SPPOSTGLBATCH_ACCOUNT = "Account";

        // Journal column.
        public const string FLD_SPPOSTGLBATCH_JOURNAL = "Journal";

        // GL_Trans_Reference_1 column.
        public const string FLD_SPPOSTGLBATCH_GL_TRANS_REFERENCE_1 = "GL_Trans_Reference_1";

        // GL_Trans_Reference_2 column.
        public const string FLD_SPPOSTGLBATCH_GL_TRANS_REFERENCE_2 = "GL_Trans_Reference_2";

        //GL_Trans_Description column.
        public const string FLD_SPPOSTGLBATCH_GL_TRANS_DESCRIPTION = "GL_Trans_Description";

        //CRAmount column.
        public const string FLD_SPPOSTGLBATCH_CRAMOUNT = "CRAmount";

        //DRAmount column.
        public const string FLD_SPPOSTGLBATCH_DRAMOUNT = "DRAmount";

        #endregion

        # region new non-post responses
        // Account Table in GetPreviousBalance
        public const string RESPONSE_TABLE_ACCOUNT = "Account";

        // RollingBudget Table in GetRollingBudget
        public const string RESPONSE_TABLE_ROLLINGBUDGET = "RollingBudget";

        // RollingBudget Column
        public const string ROLLINGBUDGET_RESPONSE_COLUMN_VALUE = "Value";

        // Budget Table in GetAnnualBudget
        public const string RESPONSE_TABLE_BUDGET = "Budget";

        // Annual Cash Column
        public const string RESPONSE_COLUMN_ANNUALCASH = "AnnualCash";

        // Annual Accrual Column
        public const string RESPONSE_COLUMN_ANNUALACCRUAL = "AnnualAccrual";

        // Activity Table
        public const string RESPONSE_TABLE_ACTIVITY = "Activity";

        // Activity table column
        public const string RESPONSE_COLUMN_AMOUNT = "Amount";
        #endregion
    }
}
