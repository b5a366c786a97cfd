using System;
using System.Runtime.InteropServices;
using System.Text;
using Sage.Messaging.CRE.ResidentialManagement.MessageDataCache;
using Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface;
using Sage.Messaging.CRE.ResidentialManagement.RMGLInterface;
namespace Sage.Messaging.CRE.ResidentialManagement.RMGLInterface
{
    [Guid("43AB5CBF-291D-4195-8638-8A55C9E3BED2")]
    public class RMGLInterface : RMAppInterface, IRMGLInterface, IRMGLInterfaceRS
    {
        // General
        private string strPrefixSectionName;
        private System.Data.DataSet GLAccountList;
        private ADODB.Recordset GLAccountListRS;
        private string strTransactionList;
        private string strPostXML;
        private string strGLBatch;
        private string strGLBatchSource;
        private IMessageDataCache imdcAccountingDate;
        private IMessageDataCache imdcValidAccounts;
        private IMessageDataCache imdcBuildAccounts;
        private IMessageDataCache imdcUnformat;
        private IMessageDataCache imdcFormat;
        private string strAccountingMethod;

        #region Public Methods

        public RMGLInterface(string Path, string User, string Password)
        {
            this.MessagedApp = "GLMessaging";
            Initialize(Path, User, Password);
        }

        public RMGLInterface()
        {
            this.MessagedApp = "GLMessaging";
        }

        // Replaces GetAccountActivity
        // Returns Aggregated Activity: Amount
        public string GetActivity(string strAccount, string strDate)
        {
            strAccount = EscapeXML(strAccount);
            strDate = EscapeXML(strDate);

            System.Data.DataSet d;

            string Xml = string.Format(
                "<Message><GetActivity Account=\"{0}\" Date=\"{1}\"/></Message>",
                strAccount, strDate);

            rmtsmHub.SendMessage("GetActivity", Xml, out d);

            // Errors are detected through an "Error" table. Success is assumed to bring an
            // Activity table with at least one row.
            if (! d.Tables.Contains("MessageResponse"))
                throw CreateAppIntException("Missing message response table.\n");

            if (d.Tables.Contains("Error"))
                throw CreateAppIntException(d.Tables["Error"].Rows[0]["Code"].ToString()
                                            + " " + d.Tables["Error"].Rows[0]["Message"].ToString());

            return d.Tables["Activity"].Rows[0]["Amount"].ToString();
        }

        //Call this method from the job starter to check resource availablitiy before performing
        //the Reserve Resources call that triggers a transaction to be created.
        public void CheckResourceAccessibility()
        {
            System.Data.DataSet d;

            rmtsmHub.SendMessage("CheckResourceAccessibility", 
                                "<Message><CheckResourceAccessibility /></Message>", out d);

            if (!d.Tables.Contains("MessageResponse"))
                throw new RMGLInterfaceException("Missing message response table.\n" + d.GetXml());

            // Same pattern: presence is tested on "Errors", and the message text comes from
            // "Error".
            if (d.Tables.Contains("Errors") && d.Tables["Errors"].Rows.Count > 0)
                throw new RMGLInterfaceException(d.Tables["Error"].Rows[0]["Message"].ToString());

            // A response without ReturnParam and without errors still counts as a failure, because
            // resources are reported accessible only when ReturnParam is present.
            if (!d.Tables.Contains("ReturnParam"))
                throw new RMGLInterfaceException("Unidentified error checking resource availablity.\n" + d.GetXml());
        }

        // Returns "cash" or "accrual"
        public string GetAccountingMethod()
        {
            if (strAccountingMethod != null && strAccountingMethod != string.Empty)
            {
                return this.strAccountingMethod;
            }
            else
            {
                System.Data.DataSet d;

                rmtsmHub.SendMessage("GetAccountingMethod",
                                    "<Message><GetAccountingMethod /></Message>", out d);

                if (!d.Tables.Contains("MessageResponse"))
                    throw CreateAppIntException("Missing message response table.\n");

                // The test looks at an "Errors" table, but the message is read from an "Error"
                // table.
                if (d.Tables.Contains("Errors") && d.Tables["Errors"].Rows.Count > 0)
                    throw new RMGLInterfaceException(d.Tables["Error"].Rows[0]["Message"].ToString());

                // The value is cached only inside a reserve/release window, where the field holds
                // string.Empty. Outside that window the field is null, the value is not stored,
                // and every call sends a new message.
                if (this.strAccountingMethod != null)
                {
                    this.strAccountingMethod =
                        d.Tables["AccountingMethod"].Rows[0]["Value"].ToString();
                }

                return d.Tables["AccountingMethod"].Rows[0]["Value"].ToString();
            }
        }

        public string FormatAccount(string UnformattedAccount)
        {
            return Format(UnformattedAccount, "FullAccount");
        }

        public string UnformatPrefix(string FormattedPrefix)
        {
            // The prefix section name is fetched once per initialization and reused. Initialize
            // resets it to null, and GetGLPrefixes overwrites it.
            if (this.strPrefixSectionName == null)
            {
                System.Data.DataSet d = GetGLPrefixSectionName();
                this.strPrefixSectionName =
                    d.Tables["PrefixSectionName"].Rows[0]["Value"].ToString();
            }
            return Unformat(FormattedPrefix, this.strPrefixSectionName);
        }

        public string FormatPrefix(string UnformattedPrefix)
        {
            if (this.strPrefixSectionName == null)
            {
                System.Data.DataSet d = GetGLPrefixSectionName();
                this.strPrefixSectionName =
                    d.Tables["PrefixSectionName"].Rows[0]["Value"].ToString();
            }
            return Format(UnformattedPrefix, this.strPrefixSectionName);
        }

        public string UnformatBaseAccount(string FormattedBaseAccount)
        {
            return Unformat(FormattedBaseAccount, "BaseSuffix");
        }

        public string UnformatAccount(string FormattedAccount)
        {
            return Unformat(FormattedAccount, "FullAccount");
        }

        private string Unformat(string Formatted, string SectionName)
        {
            // Validate sectionname being passed to us (not used should never be passed to us)
            if (SectionName == "Not used")
                throw new RMGLInterfaceException("Cannot unformat prefix section");

            // Check cache for value
            if (imdcUnformat != null)
            {
                object oFormatted;
                if (imdcUnformat.Find(out oFormatted, Formatted, SectionName))
                    return oFormatted.ToString();
            }

            // Create XML
            StringBuilder XML = new StringBuilder();
            XML.AppendFormat("<Message><Unformat Value=\"{0}\" Section=\"{1}\" /></Message>",
                                EscapeXML(Formatted), EscapeXML(SectionName));

            // Transmit
            System.Data.DataSet ds =
                ExecMessage(XML.ToString(), "Unformat", "Unformatted", "No unformatted item returned in reponse.\n");

            // Store value on cache
            if (imdcUnformat != null)
                imdcUnformat.Insert(ds.Tables["Unformatted"].Rows[0]["Value"].ToString(),
                                    Formatted, SectionName);

            // Return
            return ds.Tables["Unformatted"].Rows[0]["Value"].ToString();
        }

        private string Format(string Unformatted, string SectionName)
        {
            // Check cache for value
            if (imdcFormat != null)
            {
                object ofUnformatted;
                if (imdcFormat.Find(out ofUnformatted, Unformatted, SectionName))
                    return ofUnformatted.ToString();
            }

            // Create XML
            StringBuilder XML = new StringBuilder();
            XML.AppendFormat("<Message><Format Value=\"{0}\" Section=\"{1}\" /></Message>",
                                EscapeXML(Unformatted), EscapeXML(SectionName));

            // Transmit
            System.Data.DataSet ds =
                ExecMessage(XML.ToString(), "Format", "Formatted", "No formatted item returned in reponse.\n");

            // Store value on cache
            if (imdcFormat != null)
                imdcFormat.Insert(ds.Tables["Formatted"].Rows[0]["Value"],
                                    Unformatted, SectionName);

            // Return
            return ds.Tables["Formatted"].Rows[0]["Value"].ToString();
        }

        // Return value tells us whether or not this is a valid account that exists in GL
        public bool IsValidAccount(string FullFormattedAccount)
        {
            // Check cache for value
            if (imdcValidAccounts != null)
            {
                object oIsValid;
                if (imdcValidAccounts.Find(out oIsValid, FullFormattedAccount))
                    return Convert.ToBoolean(oIsValid.ToString());
            }

            string Xml = string.Format("<Message><ValidateAccounts><Account Value=\"{0}\" /></ValidateAccounts></Message>", 
                EscapeXML(FullFormattedAccount));
            System.Data.DataSet ds;
            rmtsmHub.SendMessage("ValidateAccounts", Xml, out ds);
            // Only a success result is cached. A failed validation is asked of the ledger again on
            // every call, so an account created mid-session is seen once it exists.
            if (ds.Tables["MessageResponse"].Rows[0]["Status"].ToString().ToLower() == "succeeded")
            {
                if (imdcValidAccounts != null)
                    imdcValidAccounts.Insert(true, FullFormattedAccount);
                return true;
            }
            else
                return false;
        }

        public bool IsValidBSAccount(string FullFormattedAccount)
        {
            // Check cache for value
            if (imdcValidAccounts != null)
            {
                object oIsValid;
                if (imdcValidAccounts.Find(out oIsValid, FullFormattedAccount))
                    return Convert.ToBoolean(oIsValid.ToString());
            }

            string Xml = string.Format("<Message><ValidateAccounts><Account Value=\"{0}\" /></ValidateAccounts></Message>",
                EscapeXML(FullFormattedAccount));
            System.Data.DataSet ds;
            rmtsmHub.SendMessage("ValidateAccounts", Xml, out ds);
            if (ds.Tables["MessageResponse"].Rows[0]["Status"].ToString().ToLower() == "succeeded")
            {
                if (imdcValidAccounts != null)
                    imdcValidAccounts.Insert(true, FullFormattedAccount);
                return true;
            }
            else
            {
                // Only error code 9010 counts as "not a valid balance-sheet account". Any other
                // error still returns true. This method shares imdcValidAccounts with
                // IsValidAccount, so a true cached by either one answers both.
                if (ds.Tables["Error"].Rows[0]["Code"].ToString() == "9010")
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The contents of the GLAccountList recordset will not be changed. If you are going
        /// to update the contents of the recordset or if you need to get the most recent 
        /// version of the GL Account list then call this method.
        /// </summary>
        public void RefreshAccountList()
        {
            this.GLAccountList =
                ExecMessage("<Message Formatted=\"true\"><Get Entity=\"FullAccount\"><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /></Properties></Get></Message>", 
                            "Get", "Account", "No accounts exist.\n");
        }

        public System.Data.DataSet GetAccountsByPrefix(string strPrefix) 
        {
            strPrefix = EscapeXML(strPrefix);
            string sXMLTransmission =
                string.Format("<Message Formatted=\"true\"><Get Entity=\"FullAccount\"><Filter><Properties><Property Name=\"Prefix\" Value=\"{0}\" /></Properties></Filter><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /></Properties></Get></Message>", 
                              strPrefix);

            System.Data.DataSet d;

            rmtsmHub.SendMessage("Get", sXMLTransmission, out d);

            if (! d.Tables.Contains("MessageResponse"))
                throw CreateAppIntException("Missing message response table.\n");

            if (d.Tables.Contains("Errors") && d.Tables["Errors"].Rows.Count > 0)
                throw new RMGLInterfaceException(d.Tables["Error"].Rows[0]["Message"].ToString());

            return d;
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetAccountsByPrefixRS(string strPrefix) 
        {
            System.Data.DataSet d = GetAccountsByPrefix(strPrefix);

            if (! d.Tables.Contains("Account"))
                throw new RMGLInterfaceException("No accounts exist.\n");

            return DataTableToRS(d, "Account", "GLMessaging");
        }

        public System.Data.DataSet GetFullAccounts()
        {
            if (this.GLAccountList == null)
            {
                RefreshAccountList();
            }
            return this.GLAccountList;
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetFullAccountsRS()
        {
            // The recordset is built once and kept for reuse. GLAccountList is cleared right after
            // conversion, so GetFullAccounts will fetch the list again rather than share it.
            // Initialize clears GLAccountListRS along with the list.
            if(this.GLAccountListRS == null) 
            {
                RefreshAccountList();
                this.GLAccountListRS = DataTableToRS(GLAccountList, "Account", "GLMessaging");
                this.GLAccountList = null;
            }
            return this.GLAccountListRS;
        }

        public System.Data.DataSet GetBaseAccounts()
        {
            return ExecMessage("<Message Formatted=\"true\"><Get Entity=\"BaseAccount\"><Properties><Property Name=\"Title\" /><Property Name=\"Value\" /><Property Name=\"Type\" /></Properties></Get></Message>", 
                               "Get", "Base", "No base accounts exist.\n");
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetBaseAccountsRS()
        {
            System.Data.DataSet d = GetBaseAccounts();
            return DataTableToRS(d, "Base", "GLMessaging");
        }

        public System.Data.DataSet GetGLPrefixSectionName()
        {
            return ExecMessage("<Message><GetPrefixSectionName /></Message>", 
                               "GetPrefixSectionName", "PrefixSectionName", "No prefix names exist.\n");
        }

        public System.Data.DataSet GetGLPrefixes()
        {
            System.Data.DataSet d = GetGLPrefixSectionName();
            this.strPrefixSectionName = d.Tables["PrefixSectionName"].Rows[0]["Value"].ToString();

            StringBuilder XMLStrBuilder = new StringBuilder();

            // Only the three Prefix section names lead to a query. The section name itself is used
            // as both the entity requested and the result table name.
            switch(this.strPrefixSectionName)
            {
                case "PrefixA":
                case "PrefixAB":
                case "PrefixABC":
                    XMLStrBuilder.AppendFormat("<Message Formatted=\"true\">" + 
                        "<Get Entity=\"{0}\">" +
                        "<Properties>" +
                        "<Property Name=\"Description\" />" +
                        "<Property Name=\"Value\" />" +
                        "</Properties>" +
                        "</Get>" +
                        "</Message>",
                        this.strPrefixSectionName);
                    break;
                case "Not used":
                    throw new RMGLInterfaceException("Prefixes not used.\n");
                default:
                    throw new RMGLInterfaceException("Missing message response table.\n" + d.GetXml());
            }

            return ExecMessage(XMLStrBuilder.ToString(), 
                               "Get", this.strPrefixSectionName, "No prefixes exist.\n");
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetGLPrefixesRS() 
        {
            System.Data.DataSet d = GetGLPrefixes();

            // strPrefixSectionName was already set by GetGLPrefixes, so this branch does not run
            // after a successful call.
            if (this.strPrefixSectionName == null)
                this.GetGLPrefixSectionName();

            return DataTableToRS(d, strPrefixSectionName, "GLMessaging");
        }

        public System.Data.DataSet GetUnformattedGLPrefixes()
        {
            System.Data.DataSet d = GetGLPrefixSectionName();
            this.strPrefixSectionName = d.Tables["PrefixSectionName"].Rows[0]["Value"].ToString();

            StringBuilder XMLStrBuilder = new StringBuilder();

            switch(this.strPrefixSectionName) 
            {
                case "PrefixA":
                case "PrefixAB":
                case "PrefixABC":
                    XMLStrBuilder.AppendFormat("<Message Formatted=\"false\">" + 
                        "<Get Entity=\"{0}\">" +
                        "<Properties>" +
                        "<Property Name=\"Description\" />" +
                        "<Property Name=\"Value\" />" +
                        "</Properties>" +
                        "</Get>" +
                        "</Message>",
                        this.strPrefixSectionName);
                    break;
                case "Not used":
                    throw new RMGLInterfaceException("Prefixes not used.\n");
                default:
                    throw new RMGLInterfaceException("Missing message response table.\n" + d.GetXml());
            }

            return ExecMessage(XMLStrBuilder.ToString(), 
                               "Get", this.strPrefixSectionName, "No prefixes exist.\n");
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetUnformattedGLPrefixesRS() 
        {
            System.Data.DataSet d = GetUnformattedGLPrefixes();

            if (this.strPrefixSectionName == null)
                this.GetGLPrefixSectionName();

            return DataTableToRS(d, strPrefixSectionName, "GLMessaging");
        }

        public System.Data.DataSet GetJournals()
        {
            return ExecMessage("<Message><Get Entity=\"Journal\"><Properties><Property Name=\"Number\" /><Property Name=\"Title\" /></Properties></Get></Message>", 
                               "Get", "Account", null);
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetJournalsRS() 
        {
            System.Data.DataSet d = GetJournals();
            ADODB.Recordset r = null;

            if (d != null)
                r = DataTableToRS(d, "Account", "GLMessaging");

            return r;
        }

        public System.Data.DataSet GetBudgetDescriptions()
        {
            // Codes 117 through 126 are the ten budget type codes. GetAnnualBudget maps them to
            // columns 1 through 10.
            return ExecMessage("<Message><GetCustomDescriptions>" +
                                "<GetCustomDescription Code=\"117\" /><GetCustomDescription Code=\"118\" />" +
                                "<GetCustomDescription Code=\"119\" /><GetCustomDescription Code=\"120\" />" +
                                "<GetCustomDescription Code=\"121\" /><GetCustomDescription Code=\"122\" />" +
                                "<GetCustomDescription Code=\"123\" /><GetCustomDescription Code=\"124\" />" +
                                "<GetCustomDescription Code=\"125\" /><GetCustomDescription Code=\"126\" />" +
                                "</GetCustomDescriptions></Message>", 
                               "GetCustomDescriptions", "CustomDescription", "Unable to retrieve budget information.\n");
        }

        [System.CLSCompliant(false)]
        public ADODB.Recordset GetBudgetDescriptionsRS()
        {
            System.Data.DataSet d = GetBudgetDescriptions();
            return DataTableToRS(d, "CustomDescription", "GLMessaging");
        }

        /// <param name="strAccount">The account to get the activity on.</param>
        /// <param name="date">The date up to which the transactions would be acumalated on the account's future balance.
        /// The normal value for this parameter would be the llast day of the month.</param>
        [System.CLSCompliant(false)]
        public ADODB.Recordset GetAccountActivity(string strAccount, DateTime date)
        {
            strAccount = EscapeXML(strAccount);

            // The date goes in the same yyyy-MM-dd form as the transactions' dates, whatever the
            // culture.
            string sXMLTransmission =
                string.Format("<Message><GetActivity Account=\"{0}\" Date=\"{1}\"/></Message>",
                              strAccount, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            System.Data.DataSet d;

            rmtsmHub.SendMessage("GetActivity", sXMLTransmission, out d);

            if (! d.Tables.Contains("MessageResponse"))
                throw CreateAppIntException("Missing message response table.\n");

            if (d.Tables.Contains("Error"))
                throw CreateAppIntException("Errors in response.\n" + d.GetXml());
            
            return DataTableToRS(d, "Activity", "GLMessaging");
        }

        /// <summary>
        /// Method get future balance for an account and accounting method
        /// </summary>
        /// <param name="strFullAccount"></param>
        /// <param name="strAccountingMethod">cash or accrual</param>
        /// <param name="strPrefix"></param>
        public string GetFutureBalance(string strFullAccount, string strAccountingMethod, string strPrefix)
        {
            strPrefix = EscapeXML(strPrefix);
            string sXMLTransmission =
                string.Format("<Message Formatted=\"true\">" +
                    "<Get Entity=\"FullAccount\">" +
                    "<Filter>" +
                    "<Properties>" +
                    "<Property Name=\"Prefix\" Value=\"{0}\" />" +
                    "</Properties>" +
                    "</Filter>" +
                    "<Properties>" +
                    "<Property Name=\"Value\" />" +
                    "<Property Name=\"FutureBalanceAccrual\" />" +
                    "<Property Name = \"FutureBalanceCash\"/>" +
                    "</Properties>" +
                    "</Get>" +
                    "</Message>",
                    strPrefix);

            System.Data.DataSet d = null;

            rmtsmHub.SendMessage("Get", sXMLTransmission, out d);

            if (! d.Tables.Contains("MessageResponse"))
            {
                d = null;
                throw CreateAppIntException("Missing message response table.\n");
            }

            if (d.Tables.Contains("Error"))
            {
                throw CreateAppIntException("Errors in response.\n" + d.GetXml());
            }

            // Single quotes are doubled so the account value can sit inside a DataTable.Select
            // string literal. For example, O'Neil becomes 'O''Neil'.
            string select = "Value = '" + (strFullAccount ?? string.Empty).Replace("'", "''") + "'";
            System.Data.DataRow [] drr;
            drr = d.Tables["Account"].Select(select);

            if (drr.Length == 0)
                throw CreateAppIntException("Get Future Balance: Account Does Not Exist");

            // Only the exact lowercase "cash" selects the cash balance. Any other value, including
            // "Cash", returns the accrual balance.
            if(strAccountingMethod == "cash")
            {
                return drr[0]["FutureBalanceCash"].ToString();
            }
            else
            {
                return drr[0]["FutureBalanceAccrual"].ToString();
            }
        }

        /// <summary>
        /// Method get Rolling Budget for a specified account, budget type accounting method.
        /// If the specified budget type does not exist, zero is returned
        /// </summary>
        /// <param name="strFullAccount"></param>
        /// <param name="strAsOf">Budget date</param>
        /// <param name="strBudgetType">budget type number = calendar month - 116</param>
        /// <param name="strAccountingMethod">cash or accrual</param>
        public string GetRollingBudget(string strFullAccount, String strAsOf, string strBudgetType,
            string strAccountingMethod)
        {
            strFullAccount = EscapeXML(strFullAccount);
            strAsOf = EscapeXML(strAsOf);
            strBudgetType = EscapeXML(strBudgetType);
            strAccountingMethod = EscapeXML(strAccountingMethod);

            string sXML =
                "<Message Formatted= \"true\"><GetRollingBudget Account=\"{0}\" Date=\"{1}\" BudgetType=\"{2}\" AccountingMethod=\"{3}\" />";
            sXML += "</Message>";

            System.Data.DataSet ds;
            string sXMLTransmission = string.Format(sXML, strFullAccount, strAsOf, strBudgetType, strAccountingMethod);

            rmtsmHub.SendMessage("GetRollingBudget", sXMLTransmission, out ds);

            if (!ds.Tables.Contains("MessageResponse"))
                throw CreateAppIntException("Missing message response table.\n");

            if (ds.Tables.Contains("Error"))
            {
                long Code = Convert.ToInt64(ds.Tables["Error"].Rows[0]["Code"]);
                if (Code == 9015)
                    throw CreateAppIntException("9015: There is no record for this budget");
                else if (Code == 12720)
                    throw CreateAppIntException("12720: This account is not marked to store budgets");
                else
                    throw CreateAppIntException("Errors in response.\n" + ds.GetXml());
            }

            // A successful response without a RollingBudget table means the budget does not exist,
            // and the method reports it as zero.
            if (!ds.Tables.Contains("RollingBudget"))
                return "0";

            return ds.Tables["RollingBudget"].Rows[0]["Value"].ToString();
        }

        /// <summary>
        /// Method get annual budget for the specified account
        /// </summary>
        /// <param name="strFullAccount">Account</param>
        /// <param name="dteBudgetYear">Budget year. If 2004 is sent in then you get the budget
        /// for the whole 2004 fiscal year</param>
        /// <param name="strBudgetType">Budget type which is calendar month - 116 
        /// (e.g. 1/1/2004 - 117). If one is sent to the rm library then budget column 
        /// 2 would be queried in the GL Messaging</param>
        /// <param name="strAccountingMethod">Accounting method of the operating system:
        /// cash or accrual</param>
        public string GetAnnualBudget(string strFullAccount, DateTime dteBudgetYear, string strBudgetType,
            string strAccountingMethod)
        {
            int intBudgetType;

            try
            {
                // The budget type arrives as a code and is converted to the ledger's column number
                // by subtracting 116. For example, 117 becomes 1 and 126 becomes 10. Text that
                // cannot be parsed returns "0" instead of throwing.
                intBudgetType = Convert.ToInt32(strBudgetType);
                intBudgetType = intBudgetType - 116;
            }
            catch(Exception)
            {
                // dont return parameter. Same behavior as GetRollingBudget
                return "0";
            }

            System.Data.DataSet ds;

            string sXMLTransmission = string.Format(
                "<Message Formatted=\"true\">" +
                "<Get Entity=\"Budget\" >" +
                "<Filter>" +
                "<Properties>" +
                "<Property Name=\"Type\" Value=\"{0}\" />" +
                "<Property Name=\"Year\" Value=\"{1}\" />" +
                "<Property Name=\"Account\" Value=\"{2}\" />" +
                "</Properties>" +
                "</Filter>" +
                "<Properties>" +
                "<Property Name=\"Account\" />" +
                "<Property Name=\"AnnualAccrual\" />" +
                "<Property Name=\"AnnualCash\"/>" +
                "</Properties>" +
                "</Get>" +
                "</Message>",
                intBudgetType, dteBudgetYear.Year, EscapeXML(strFullAccount));

            rmtsmHub.SendMessage("Get", sXMLTransmission, out ds);

            if (!ds.Tables.Contains("MessageResponse"))
            {
                ds = null;
                throw CreateAppIntException("Missing message response table.\n");
            }

            if (ds.Tables.Contains("Error"))
                throw CreateAppIntException("Errors in response.\n" + ds.GetXml());

            // Both a missing Budget table and no row for the account give "0", so "no budget"
            // cannot be told apart from a budget of zero.
            if (!ds.Tables.Contains("Budget"))
                return "0";

            string select = "Account = '" + (strFullAccount ?? string.Empty).Replace("'", "''") + "'";
            System.Data.DataRow[] drr = ds.Tables["Budget"].Select(select);

            if (drr.Length == 0)
                return "0";

            if (strAccountingMethod == "cash")
                return drr[0]["AnnualCash"].ToString();
            else
                return drr[0]["AnnualAccrual"].ToString();
        }

        /// <summary>
        /// Method queries General Ledger for calculated Year end date
        /// </summary>
        /// <param name="prefix">Prefix</param>
        public DateTime GetYEDate(string prefix)
        {
            prefix = EscapeXML(prefix);
            StringBuilder XML = new StringBuilder();
            XML.AppendFormat("<Message><GetYEDate Prefix=\"{0}\" /></Message>", prefix);

            System.Data.DataSet d = ExecMessage(XML.ToString(), "GetYEDate", "Date", "No Date returned in response.\n");

            try
            {
                return System.Xml.XmlConvert.ToDateTime(d.Tables["Date"].Rows[0]["Value"].ToString(),
                                                        System.Xml.XmlDateTimeSerializationMode.Local);
            }
            catch(Exception e)
            {
                throw new RMGLInterfaceException("Exception in getYEDate. " + e.Message, e);
            }
        }

        /// <summary>
        /// Method query GL For calculated Period End Date
        /// </summary>
        /// <param name="prefix">Prefix</param>
        public DateTime GetPEDate(string prefix)
        {
            prefix = EscapeXML(prefix);
            StringBuilder XML = new StringBuilder();
            XML.AppendFormat("<Message><GetPeriodEndDate Prefix=\"{0}\"/></Message>", prefix);

            System.Data.DataSet d = ExecMessage(XML.ToString(), "GetPeriodEndDate", "Date", 
                                                "No Date returned in response.\n");

            try
            {
                return System.Xml.XmlConvert.ToDateTime(d.Tables["Date"].Rows[0]["Value"].ToString(),
                                                        System.Xml.XmlDateTimeSerializationMode.Local);
            }
            catch (Exception e)
            {
                throw new RMGLInterfaceException("Exception in getPEDate. " + e.Message, e);
            }
        }

        /// <summary>
        /// Method checks integrity with GL. 
        /// This is a check when a date is enter in text box or when the Select Calendar is clicked.
        /// </summary>
        /// <param name="Prefix">Prefix</param>
        /// <param name="Date">Date</param>
        /// <returns>SUCCEEDED if the date is a valid calendar date for the prefix, otherwise the error message.</returns>
        public string IsCalendarDate(string Prefix, string Date)
        {
            Prefix = EscapeXML(Prefix);
            Date = EscapeXML(Date);
            System.Data.DataSet ds;
            StringBuilder XML = new StringBuilder();
            XML.AppendFormat("<Message Formatted=\"true\"><IsCalendarDate><Prefix Value=\"{0}\" Date=\"{1}\" /></IsCalendarDate></Message>", Prefix, Date);
            rmtsmHub.SendMessage("IsCalendarDate", XML.ToString(), out ds);
            if (ds.Tables["MessageResponse"].Rows[0]["Status"].ToString().ToUpper() == "SUCCEEDED")
                return "SUCCEEDED";
            else
                return ds.Tables["Error"].Rows[0]["Message"].ToString();
        }

        /// <summary>
        /// Metohd Build an account, Get back the formatted string of that account.
        /// </summary>
        /// <param name="Prefix">Prefix without Section</param>
        /// <param name="Base">Base account</param>
        /// <param name="Name">Option suffix</param>
        /// <returns>Formatted string of the account</returns>
        public string BuildAccount(string Prefix, string Base, string Name)
        {
            // Check cache for value
            if (imdcBuildAccounts != null)
            {
                object oBuild;
                if (imdcBuildAccounts.Find(out oBuild, Prefix, Base, Name))
                    return oBuild.ToString();
            }

            // Create XML
            string Xml = string.Format(
                "<Message><BuildAccounts><BuildAccount Name=\"{0}\" Prefix=\"{1}\" Base=\"{2}\" />" +
                "</BuildAccounts></Message>", EscapeXML(Name), EscapeXML(Prefix), EscapeXML(Base));

            // Transmit
            System.Data.DataSet ds;
            rmtsmHub.SendMessage("BuildAccounts", Xml, out ds);

            // Check response
            if (ds.Tables["MessageResponse"].Rows[0]["Status"].ToString().ToUpper() == "SUCCEEDED")
            {
                // Store value on cache
                if (imdcBuildAccounts != null)
                    imdcBuildAccounts.Insert(ds.Tables["FullAccount"].Rows[0]["Value"].ToString(),
                                            Prefix, Base, Name);

                return ds.Tables["FullAccount"].Rows[0]["Value"].ToString();
            }
            else
                throw new RMGLInterfaceException(ds.Tables["Error"].Rows[0]["Message"].ToString());
        }

        /// <summary>
        /// Method validate the date and prefix for enterning a transaction.
        /// 
        /// Returns either SUCCEEDED or a code that should be put into getString.
        /// 
        /// Errors include:
		///  <Error Source=""General Ledger Messaging"" Code=""401032"" Description=""Prefix required."" />
		///  <Error Source=""General Ledger Messaging"" Code=""9022"" Description=""That date has not been entered into your Fiscal Calendar."" />
		///  <Error Source=""General Ledger Messaging"" Code=""403069"" Description=""Closed Period. Invalid date specified for processing."" />
		///  <Error Source=""General Ledger Messaging"" Code=""403141"" Description=""Invalid date. Previous Calendar Month/Current Fiscal Period has not been closed."" />
        /// </summary>
        /// <param name="Prefix">Prefix without Section</param>
        /// <param name="Date">Date</param>
        /// <returns>SUCCEEDED if the date and prefix are correct otherwise the warning code.</returns>
        public string ValidateAccountingDate(string Prefix, string Date)
        {
            // Check cache for value
            if (imdcAccountingDate != null)
            {
                object oDate;
                // Both SUCCEEDED and warning codes are cached per prefix and date pair. An error
                // is thrown and is never cached.
                if (imdcAccountingDate.Find(out oDate, Prefix, Date))
                    return oDate.ToString();
            }

            // Create XML
            System.Text.StringBuilder XMLStrBuilder = new StringBuilder();
            // The placeholders are swapped so the Date attribute comes first, while the argument
            // order stays prefix and then date.
            XMLStrBuilder.AppendFormat("<Message Formatted=\"true\"><ValidateAccountingDate Date=\"{1}\" Prefix=\"{0}\"/></Message>",
                                    EscapeXML(Prefix), EscapeXML(Date));

            // Transmit
            System.Data.DataSet ds;
            rmtsmHub.SendMessage("ValidateAccountingDate", XMLStrBuilder.ToString(), out ds);

            // Check response
            if (ds.Tables["MessageResponse"].Rows[0]["Status"].ToString().ToUpper() == "SUCCEEDED")
            {
                if (ds.Tables.Contains("Warning"))
                {
                    // Store value on cache
                    if (imdcAccountingDate != null)
                        imdcAccountingDate.Insert(ds.Tables["Warning"].Rows[0]["Code"].ToString(),
                                                Prefix, Date);

                    return ds.Tables["Warning"].Rows[0]["Code"].ToString();
                }
                else
                {
                    // Store value on cache
                    if (imdcAccountingDate != null)
                        imdcAccountingDate.Insert("SUCCEEDED", Prefix, Date);

                    return "SUCCEEDED";
                }
            }
            else
                throw new RMGLInterfaceException(ds.Tables["Error"].Rows[0]["Code"].ToString());

        }

        public void StartPost()
        {
            // Clearing everything here throws away any batches that were not posted. StartBatch
            // must follow before transactions are added.
            this.strPostXML = "";
            this.strGLBatch = "";
            this.strGLBatchSource = "";
        }

        public void StartBatch(string BatchID, string BatchSource)
        {
            // Starting a batch throws away transactions not yet closed by EndBatch. IDs are
            // escaped here because EndBatch inserts them into the XML as they are.
            strTransactionList = "";
            strGLBatch = EscapeXML(BatchID);
            this.strGLBatchSource = EscapeXML(BatchSource);
        }

        /// <summary>
        /// Returns "ReservedSuccessfully" or "AlreadyInUse"
        /// </summary>
        public string ReserveResources(bool bCreateEntries)
        {
            // Setup object caching
            imdcAccountingDate = new MessagingHeapCache(2);
            imdcValidAccounts = new MessagingHeapCache(1);
            imdcBuildAccounts = new MessagingHeapCache(3);
            imdcUnformat = new MessagingHeapCache(2);
            imdcFormat = new MessagingHeapCache(2);

            // Empty cached accounting method
            strAccountingMethod = string.Empty;


            System.Data.DataSet Response;
            string strReserveResourcesXML = 
                    string.Format("<Message><Post><ReserveResources CreateEntries=\"{0}\" InterfaceActive=\"true\" PostingMethod=\"Manual\" /></Post></Message>",
                                bCreateEntries.ToString().ToLower());

            Response = ExecMessage(strReserveResourcesXML, "Post", "ReturnParam", "Error Reserving Resources. \n");
            return Response.Tables["MessageResponse"].Rows[0]["Status"].ToString();
        }

        /// <summary>
        /// Returns "Succeeded"
        /// </summary>
        public string ReleaseResources()
        {
            // Empty object caches
            imdcAccountingDate = null;
            imdcValidAccounts = null;
            imdcBuildAccounts = null;
            imdcFormat = null;
            imdcUnformat = null;

            // Empty cached accounting method
            this.strAccountingMethod = null;

            System.Data.DataSet Response = ExecMessage("<Message><Post><ReleaseResources/></Post></Message>", "Post", "ReturnParam", "Error Releasing Resources. \n");
            return Response.Tables["MessageResponse"].Rows[0]["Status"].ToString();
        }

        /// <summary>
        /// Appends the current batch and its transactions to the posting.
        /// </summary>
        public void EndBatch()
        {
            // Description and BatchSource both receive strGLBatchSource, and ApplicationOfOrigin
            // is always "RM". Each call appends one Batch element to strPostXML, so StartBatch,
            // AddTransactionsToBatchRS and EndBatch may repeat between StartPost and Post to send
            // several batches in one message.
            const string strBatchFormat = "<Batch ID=\"{0}\" ApplicationOfOrigin=\"{1}\" Description=\"{2}\" BatchSource=\"{3}\"><TransactionList>{4}</TransactionList></Batch>";
            this.strPostXML += string.Format(strBatchFormat, strGLBatch, "RM", strGLBatchSource, strGLBatchSource, strTransactionList);
        }

        public string Post()
        {
            string strPostXML =
                        string.Format("<Message><Post><Process>{0}</Process></Post></Message>", this.strPostXML);

            System.Data.DataSet RSP;
            rmtsmHub.SendMessage("Post", strPostXML, out RSP);

            if (RSP.Tables.Contains("Error"))
            {
                // Get the bad batch for debugging
                if (RSP.Tables["Error"].Rows[0]["Code"].ToString() == "123")    //Out of Balance Batch
                {
                    System.Data.DataSet tmpDS = new System.Data.DataSet();
                    System.Xml.XmlTextReader XR = new System.Xml.XmlTextReader(new System.IO.StringReader(strPostXML));

                    // ReadXml builds a "Credit" or "Debit" table only when the batch holds at
                    // least one element of that kind; a missing one is read as an empty table.
                    tmpDS.ReadXml(XR);

                    foreach (System.Data.DataRow Row in (tmpDS.Tables["Credit"] ?? new System.Data.DataTable()).Rows)
                    {
                        // Only credits are checked for a blank account. A blank debit account goes
                        // on to the IsValidAccount check instead.
                        if (Row["Account"].ToString() == string.Empty)
                            throw CreateAppIntException("The accounts on a transaction are blank. Please contact your system administrator.");

                        if (!this.IsValidAccount(Row["Account"].ToString()))
                            throw CreateAppIntException(string.Format("Account {0} must be set up in General Ledger.", 
                                                        Row["Account"]));
                    }

                    foreach (System.Data.DataRow Row in (tmpDS.Tables["Debit"] ?? new System.Data.DataTable()).Rows)
                    {
                        if (!this.IsValidAccount(Row["Account"].ToString()))
                            throw CreateAppIntException(string.Format("Account {0} must be set up in General Ledger.", 
                                                        Row["Account"]));
                    }
                }

                throw CreateAppIntException(RSP.Tables["Error"].Rows[0]["Code"].ToString() 
                                            + " " + RSP.Tables["Error"].Rows[0]["Message"]);
            }

            // The accumulated batches are cleared only after a post with no Error table. After a
            // failure they stay in place, so calling Post again resends the same batches.
            this.strPostXML = string.Empty;
            return RSP.GetXml();
        }

        /// <summary>
        /// Adds the transactions of a recordset to the current batch.
        /// </summary>
        [System.CLSCompliant(false)]
        public void AddTransactionsToBatchRS(ADODB.Recordset rstTransactions, bool summary)
        {
            string transList = "";

            // An empty recordset adds nothing. This guard also skips MoveFirst, which would fail
            // on an empty recordset.
            if (rstTransactions.RecordCount > 0)
                transList = CreateTransactionsRS(rstTransactions, summary);
            
            strTransactionList += transList;
        }

        /// <summary>
        /// Inserts account information into a transaction
        /// </summary>
        /// <param name="strAccount">String containing a full account</param>
        /// <param name="bSummary">If true, this transaction gets rolled up into a summary in the GL batch.</param>
        /// <param name="strRef1">A reference value for the account in this transaction</param>
        /// <param name="strRef2">A reference value for the account in this transaction</param>
        /// <param name="strDesc">Description for the credit/debit in a transaction</param>
        /// <param name="IsDebit">If true, this is the debit side of the transaction, else, it's the credit</param>
        /// <returns>String containing the GLMessaging encoded Account information</returns>
        private string AddAccountsToTransaction(string strAccount, bool bSummary,
                                                string strRef1, string strRef2, string strDesc,
                                                bool IsDebit)
        {
            strAccount = EscapeXML(strAccount);
            strRef1 = EscapeXML(strRef1);
            strRef2 = EscapeXML(strRef2);
            strDesc = EscapeXML(strDesc);

            string strTran;

            if (IsDebit)
                strTran = string.Format(
                    "<{0} Account=\"{1}\" Summary=\"{2}\" Reference1=\"{3}\" Reference2=\"{4}\" " +
                    "Description=\"{5}\" />", "Debit", strAccount, bSummary.ToString().ToLower(),
                    strRef1, strRef2, strDesc);
            else
                strTran = string.Format(
                    "<{0} Account=\"{1}\" Summary=\"{2}\" Reference1=\"{3}\" Reference2=\"{4}\" " +
                    "Description=\"{5}\" />", "Credit", strAccount, bSummary.ToString().ToLower(),
                    strRef1, strRef2, strDesc);

            return strTran;
        }

        /// <summary>
        /// Go through a recordset and create transactions from it
        /// </summary>
        /// <remarks>
        /// 
        /// Fields _MUST_ contain:
        ///   DRAmount
        ///   CRAmount
        ///   Account
        ///   Accounting_Date
        ///   GL_Trans_Reference_1
        ///   GL_Trans_Reference_2
        ///   GL_Trans_Description
        ///   AccountingMethod
        ///   Journal
        /// </remarks>
        /// <param name="rstTransactions">Recordset to go through</param>
        /// <param name="summary">Bool value that lets the GL messaging service know
        /// if this transaction should get summarized or not</param>
        /// <returns>String containing the GLMessaging encoded transactions</returns>
        private string CreateTransactionsRS(ADODB.Recordset rstTransactions, bool summary)
        {
            string transXML = "";   //transactions

            string accXML = "";     //accounts

            //seek to the begining
            rstTransactions.MoveFirst();

            while (! rstTransactions.EOF)
            {
                //determine which column to use
                string strMoneyField;
                // A row counts as a debit when DRAmount is nonzero; otherwise CRAmount is used and
                // the row becomes a credit, even when both amounts are zero. A DBNull DRAmount
                // counts as zero here and so is treated as a credit.
                bool   DR = (!Convert.IsDBNull(rstTransactions.Fields["DRAmount"].Value) &&
                             Convert.ToDecimal(rstTransactions.Fields["DRAmount"].Value) != 0);

                if (DR)
                    strMoneyField = "DRAmount";
                else
                    strMoneyField = "CRAmount";

                //convert the date from "SQL"/"ANSI" format to one that the GLMessaging will accept.
                DateTime dtAccDate = Convert.ToDateTime(rstTransactions.Fields["Accounting_Date"].Value);

                // Each recordset row becomes its own Transaction holding exactly one Debit or
                // Credit element. Balancing debits against credits is left to the ledger, which
                // reports error code 123 from Post when a batch is out of balance.
                accXML = AddAccountsToTransaction(rstTransactions.Fields["Account"].Value.ToString(),
                                                    summary,
                                                    rstTransactions.Fields["GL_Trans_Reference_1"].Value.ToString(),
                                                    rstTransactions.Fields["GL_Trans_Reference_2"].Value.ToString(),
                                                    rstTransactions.Fields["GL_Trans_Description"].Value.ToString(),
                                                    DR);

                // When Journal is null, DBNull or zero, the Journal attribute is left out of the
                // Transaction element.
                if (rstTransactions.Fields["Journal"].Value == null ||
                    Convert.IsDBNull(rstTransactions.Fields["Journal"].Value) ||
                    Convert.ToInt32(rstTransactions.Fields["Journal"].Value) == 0)
                    transXML += string.Format(
                         "<Transaction AccountingDate=\"{0}\" Amount=\"{1}\" AccountingMethod=\"{2}\">{3}</Transaction>",
                         dtAccDate.ToString("yyyy-MM-dd"),
                         rstTransactions.Fields[strMoneyField].Value,
                         rstTransactions.Fields["AccountingMethod"].Value.ToString(),
                         accXML);
                else
                    transXML += string.Format(
                        "<Transaction AccountingDate=\"{0}\" Journal=\"{1}\" Amount=\"{2}\" AccountingMethod=\"{3}\">{4}</Transaction>",
                        dtAccDate.ToString("yyyy-MM-dd"),
                        rstTransactions.Fields["Journal"].Value,
                        rstTransactions.Fields[strMoneyField].Value,
                        rstTransactions.Fields["AccountingMethod"].Value.ToString(),
                        accXML);

                rstTransactions.MoveNext();
            }

            return transXML;
        }
        #endregion

        #region Overrides
                protected override ApplicationException CreateAppIntException(string message)
                {
                    return new RMGLInterfaceException(message);
                }

                public override void Initialize(string Path, string User, string Password)
                {
                    // Cached prefix section and account list belong to one connection, so they are
                    // cleared before reconnecting.
                    this.strPrefixSectionName = null;
                    this.GLAccountList = null;
                    this.GLAccountListRS = null;
                    base.Initialize(Path, User, Password);
                }
        #endregion

        #region Explicit Interface Methods
                void IRMGLInterface.startWaitProgress(string sMessage)
                {
                    base.startWaitProgress(sMessage);
                }

                void IRMGLInterface.stopWaitProgress()
                {
                    base.stopWaitProgress();
                }

                void IRMGLInterfaceRS.startWaitProgress(string sMessage)
                {
                    base.startWaitProgress(sMessage);
                }

                void IRMGLInterfaceRS.stopWaitProgress()
                {
                    base.stopWaitProgress();
                }
        #endregion
    }
}
