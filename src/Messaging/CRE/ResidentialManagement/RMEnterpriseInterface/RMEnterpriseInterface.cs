/*
 * Sends request messages through an enterprise message hub to check a data folder, let the user
 * pick one and fetch its company name. Each request returns a code and a DataSet: a code above
 * zero means the DataSet holds an Error table, otherwise ReturnSingleValue reads the answer from
 * its ReturnParam table. DataFolderSelect first passes a login chain (setupSTOSecurity, then
 * invokeSTOLogin), then stores the chosen path through the DataFolderPath setter. That setter
 * calls getDataFolderName, which runs ValidFolder and then asks the hub for the name, so one
 * selection can send up to three messages. A static flag remembers a successful login for every
 * instance in the process.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

using Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace Sage.Messaging.CRE.ResidentialManagement.RMEnterpriseInterface
{
    public class RMEnterpriseInterface : RMAppInterface
    {
        /// <summary>
        /// Every request goes through this hub, which the constructor creates after the assembly
        /// resolver is hooked.
        /// </summary>
        private IRMTSMessagingDS rmtsmHub;
        /// <summary>
        /// The three-argument constructor writes this field directly, bypassing the setter, so no
        /// name lookup happens until DataFolderName is read.
        /// </summary>
        private string strDataFolderPath;
        /// <summary>
        /// Null means no name is cached yet, so the DataFolderName getter tries the lookup again.
        /// </summary>
        private string strDataFolderName;
        private string m_username;
        private string m_password;
        /// <summary>
        /// Static, so once any instance logs in or finds authentication is not required, every
        /// later instance in the process skips the login chain.
        /// </summary>
        private static bool m_requireLogin = true;

        /// <summary>
        /// Chains to the two-argument constructor first, so the resolver and hub exist before the
        /// path is stored.
        /// </summary>
        public RMEnterpriseInterface(string Path, string User, string Password)
            : this(User, Password)
        {
            this.strDataFolderPath = Path;
        }

        public RMEnterpriseInterface(string User, string Password)
        {
            // Hooked before the hub is created so suite assemblies that fail normal probing can be
            // found in the shared folder. The handler is taken off first, so the process holds it once.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(ResolveAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
            this.rmtsmHub = new RMEnterpriseMessageHub();
            m_username = User;
            m_password = Password;
        }

        /// <summary>
        /// Returns true only when the hub's ReturnValue equals "True" in any letter case; a missing
        /// ReturnValue row gives null and so false.
        /// </summary>
        public bool ValidFolder(string strFolderToValidate)
        {
            DataSet dsResult;
            StringBuilder sbMsgContent = new StringBuilder();

            // Escaped so a folder path holding quotes or ampersands cannot break the Folder
            // attribute.
            strFolderToValidate = EscapeXML(strFolderToValidate);

            sbMsgContent.AppendFormat(@"<Properties Folder=""{0}""></Properties>", strFolderToValidate);

            int iReturn = rmtsmHub.SendMessage(RMEnterpriseInterfaceStaticStrings.DATAFOLDER_ISVALID, sbMsgContent.ToString(), out dsResult);

            if (iReturn > 0) // There was an error
            {
                // Assumes an error response carries at least one Error row; that code gets its
                // code and message in the exception, any other error the whole response XML.
                if (dsResult.Tables[RMEnterpriseInterfaceStaticStrings.RESPONSE_TABLE_ERROR].Rows[0][RMEnterpriseInterfaceStaticStrings.RESPONSE_COLUMN_CODE].ToString() == RMEnterpriseInterfaceExceptionErrorCodes.ERR_GENERAL_PERVASIVE_HRESULT)
                {
                    // Failed to find the specific folder
                    throw new RMEnterpriseInterfaceException(dsResult.Tables[RMEnterpriseInterfaceStaticStrings.RESPONSE_TABLE_ERROR].Rows[0][RMEnterpriseInterfaceStaticStrings.RESPONSE_COLUMN_CODE] + " " + dsResult.Tables[RMEnterpriseInterfaceStaticStrings.RESPONSE_TABLE_ERROR].Rows[0][RMEnterpriseInterfaceStaticStrings.RESPONSE_COLUMN_MESSAGE].ToString());
                }
                else
                {
                    throw new RMEnterpriseInterfaceException(RMEnterpriseInterfaceStaticStrings.MSG_ERROR + dsResult.GetXml());
                }
            }

            string strReturnValue = ReturnSingleValue(dsResult);

            // The comparison ignores case, so "true" and "TRUE" both count; null compares unequal
            // and yields false.
            if (string.Compare(strReturnValue, bool.TrueString, true) == 0) // Valid folder
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tries in order the cached flag, whether authentication is needed at all, the stored
        /// credentials, and finally the login dialog; each success clears the static flag.
        /// </summary>
        private bool setupSTOSecurity()
        {
            if (!m_requireLogin)
                return true;

            Sage.Business.Security.PasswordAuthentication pa = new Sage.Business.Security.PasswordAuthentication();
            if (!pa.AuthenticationRequired())
            {
                m_requireLogin = false;
                return true;
            }

            // An empty user name or password, or a failed authentication, falls through to the
            // dialog.
            if (!string.IsNullOrEmpty(m_username) && !string.IsNullOrEmpty(m_password))
            {
                Sage.Business.Security.SecurityState ss = new Sage.Business.Security.SecurityState();
                if (ss.Authenticate(m_username, m_password))
                {
                    m_requireLogin = false;
                    return true;
                }
            }
            return invokeSTOLogin();
        }

        private bool invokeSTOLogin()
        {
            // Keep this function wrapped in a try-catch because connecting to Sage Timberline
            // while it is not running is unpredictable.  Some cards end up getting
            // rebooted due to timeouts on the communication channel if one of these
            // exceptions is not gracefully handled
            try
            {
                Sage.ApplicationServices.UI.EnterpriseMessageBoard board = new Sage.ApplicationServices.UI.EnterpriseMessageBoard();

                // Create the message to send
                Sage.Messaging.MessageTypeDescriptor request = new Sage.Messaging.MessageTypeDescriptor(Sage.ApplicationServices.UI.EnterpriseMessageIds.CREDENTIALS_DLG);

                // Send message to open dialog
                string serializedResponse = board.SendMessage(request.Xml, null);

                Sage.ApplicationServices.UI.ITSDialogResponse response = new Sage.ApplicationServices.UI.EnterpriseMessageResponse(serializedResponse);
                // An error in the response throws here and is caught below, giving false.
                response.ThrowExceptionIfErrorExists();

                // Only OK counts; any other result leaves the flag set, so the next call shows the
                // dialog again.
                if (response.Result == DialogResult.OK)
                {
                    m_requireLogin = false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null without contacting the hub when login fails.
        /// </summary>
        public string DataFolderSelect()
        {
            if (!setupSTOSecurity())
                return null;

            DataSet dsResult;

            // This local hides the field; the select message is sent with null content.
            string strDataFolderPath = null;

            int iReturn = rmtsmHub.SendMessage(RMEnterpriseInterfaceStaticStrings.DLG_DATAFOLDER_SELECT, strDataFolderPath, out dsResult);

            if (iReturn > 0) // There was an error
            {
                throw new RMEnterpriseInterfaceException(RMEnterpriseInterfaceStaticStrings.MSG_ERROR + dsResult.GetXml());
            }

            string strReturn = ReturnSingleValue(dsResult);

            // A null or empty answer means nothing was chosen and is stored as null, which also
            // clears the cached name.
            if (strReturn != null && strReturn.Length > 0)
            {
                // The setter looks up the name at once, which can send two more messages and
                // throw.
                this.DataFolderPath = strReturn;
            }
            else
            {
                this.DataFolderPath = null;
            }

            return this.DataFolderPath;
        }

        public string DataFolderPath
        {
            get { return this.strDataFolderPath; }
            set
            {
                this.strDataFolderPath = value;

                // A non-null value triggers getDataFolderName, whose result is dropped because it
                // stores the field itself.
                if (value == null)
                {
                    this.strDataFolderName = null;
                }
                else
                {
                    this.getDataFolderName();
                }
            }
        }

        public string DataFolderName
        {
            get
            {
                // For an empty or invalid path the lookup returns "" without setting the field, so
                // this getter then returns null and retries on each read.
                if (this.strDataFolderName == null)
                {
                    this.getDataFolderName();
                }

                return this.strDataFolderName;
            }
        }

        private static Assembly ResolveAssembly(Object sender, ResolveEventArgs args)
        {
            Assembly objResolvedAssembly = null;
            String strAssemblyPath;
            if (args.Name.IndexOf(',') < 0)
            {
                strAssemblyPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name + ".dll");
            }
            else
            {
                strAssemblyPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll");
            }
            if (File.Exists(strAssemblyPath))
            {
                // LoadFile loads from this exact path.
                objResolvedAssembly = Assembly.LoadFile(strAssemblyPath);
            }
            return objResolvedAssembly;
        }

        /// <summary>
        /// Validates the folder first, so ValidFolder's exceptions also come out of here.
        /// </summary>
        private string getDataFolderName()
        {
            if (string.IsNullOrEmpty(this.DataFolderPath))
            {
                return "";
            }

            if (!this.ValidFolder(this.DataFolderPath))
            {
                return "";
            }

            StringBuilder sbMsgContent = new StringBuilder();

            sbMsgContent.AppendFormat(@"<Properties Folder=""{0}""></Properties>", base.EscapeXML(this.strDataFolderPath));

            DataSet dsResult;

            int iReturn = rmtsmHub.SendMessage(RMEnterpriseInterfaceStaticStrings.DATAFOLDER_GETCOMPANYNAME, sbMsgContent.ToString(), out dsResult);

            if (iReturn > 0) // There was an error
            {
                // That code raises an exception carrying only the code; any other error includes
                // the request and the response XML.
                if (dsResult.Tables[RMEnterpriseInterfaceStaticStrings.RESPONSE_TABLE_ERROR].Rows[0][RMEnterpriseInterfaceStaticStrings.RESPONSE_COLUMN_CODE].ToString() == RMEnterpriseInterfaceExceptionErrorCodes.ERR_INVALID_FOLDER)
                {
                    // Failed retrieving company name for folder, no permissions
                    throw new RMEnterpriseInterfaceException(RMEnterpriseInterfaceExceptionErrorCodes.ERR_INVALID_FOLDER);
                }
                else
                {
                    throw new RMEnterpriseInterfaceException(RMEnterpriseInterfaceStaticStrings.MSG_ERROR + sbMsgContent + "\n\nResponse" + dsResult.GetXml());
                }
            }

            this.strDataFolderName = ReturnSingleValue(dsResult);

            // The field, not the property: with no value from the hub the property would look the
            // name up again.
            return this.strDataFolderName;
        }

        /// <summary>
        /// Throws with the response XML when no ReturnParam table exists; otherwise returns the
        /// ReturnParam_Text of the first row named ReturnValue, or null if none matches.
        /// </summary>
        private static string ReturnSingleValue(DataSet dsResult)
        {
            // Process the response to see what the returned value is.
            if (!dsResult.Tables.Contains(RMEnterpriseInterfaceStaticStrings.MSG_RETURN_PARAM))
            {
                throw new RMEnterpriseInterfaceException(RMEnterpriseInterfaceStaticStrings.MSG_EX_NO_PARAMS_IN_RESPONSE + dsResult.GetXml());
            }

            DataTable dtProperties = dsResult.Tables[RMEnterpriseInterfaceStaticStrings.MSG_RETURN_PARAM];

            foreach (DataRow dr in dtProperties.Rows)
            {
                if (dr[RMEnterpriseInterfaceStaticStrings.RESPONSE_COLUMN_NAME].ToString() == RMEnterpriseInterfaceStaticStrings.MSG_RETURN_VALUE)
                {
                    return dr[RMEnterpriseInterfaceStaticStrings.MSG_RETURNPARAM_TEXT].ToString();
                }
            }

            return null;
        }
    }
}
