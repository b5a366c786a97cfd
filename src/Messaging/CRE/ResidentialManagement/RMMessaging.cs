/*
 * Sends a message ID with a body to another application and returns the replies either as a
 * response collection or as a DataSet. RMEnterpriseMessageHub wraps the body in a
 * MessageTypeDescriptor element itself and posts it through an EnterpriseMessageBoard.
 * RMTSMessageHub chooses a catalog file and license key for one of three applications, reads a
 * shared folder from the local-machine registry, builds its board from that catalog, and registers
 * a handler that loads missing assemblies from a shared folder. In both hubs the DataSet-body
 * overloads serialize the body with GetXml and pass it to the string overload that returns the
 * response collection, and the DataSet-result overloads then parse the response XML into a new
 * DataSet. The remaining classes hold the application names, paths, message IDs and response table
 * and column names that the hubs use.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using Microsoft.Win32;
using Sage.Messaging;
using Sage.ApplicationServices.UI;
using System.Reflection; 

namespace Sage.Messaging.CRE.ResidentialManagement
{
    /// <summary>
    /// Its board is created once in the constructor and reused for every send; the string overload
    /// that returns the response collection is the only one that talks to the board.
    /// </summary>
    public class RMEnterpriseMessageHub : IRMTSMessagingDS, IRMTSMessagingMRC
	{
        private IMessageBoard mb;
        /// <summary>
        /// Replaced by each call to the string overload that returns the response collection, so it
        /// always holds the latest response.
        /// </summary>
        private IMessageResponses mrc;

        public RMEnterpriseMessageHub()
        {
            mb = new EnterpriseMessageBoard();
        }

        /// <summary>
        /// The return value is the error count from the core overload; if the response XML cannot
        /// be parsed, the failure is rethrown as an ApplicationException wrapping the original.
        /// </summary>
        public int SendMessage(string MessageID, DataSet MessageBody, out DataSet MessageResult)
        {
            IMessageResponses mrc;
            int rtnInt = SendMessage(MessageID, MessageBody.GetXml(), out mrc);
            DataSet dsRtn = new DataSet();

            // Convert the MRC to DataSet for return
            XmlTextReader rdr = null;
            try
            {
                rdr = new XmlTextReader(new StringReader(mrc.Xml));
                // With no resolver, DTDs and external entities named in the response are not
                // fetched while it is parsed.
                rdr.XmlResolver = null;
                dsRtn.ReadXml(rdr);
                MessageResult = dsRtn;
            }
            catch (Exception theException)
            {
                throw new ApplicationException("RMTSMessageHub.SendMessage Convert MRC to DataSet Exception.", theException);
            }
            return rtnInt;
        }

        /// <summary>
        /// Same as the DataSet-body version except that the body is sent as given, and a parse
        /// failure is wrapped in a plain Exception.
        /// </summary>
        public int SendMessage(string MessageID, string MessageBody, out DataSet MessageResult)
        {
            IMessageResponses mrc;
            int rtnInt = SendMessage(MessageID, MessageBody, out mrc);
            DataSet dsRtn = new DataSet();

            // Convert the MRC to DataSet for return
            XmlTextReader rdr = null;
            try
            {
                rdr = new XmlTextReader(new StringReader(mrc.Xml));
                rdr.XmlResolver = null;
                dsRtn.ReadXml(rdr);
                MessageResult = dsRtn;
            }
            catch (Exception theException)
            {
                throw new Exception("RMTSMessageHub.SendMessage Convert MRC to DataSet Exception.", theException);
            }
            return rtnInt;
        }

        /// <summary>
        /// The body is embedded inside the envelope. For example, ID "Get" with body "&lt;A/&gt;"
        /// gives &lt;MessageTypeDescriptor
        /// MessageId='Get'&gt;&lt;A/&gt;&lt;/MessageTypeDescriptor&gt;.
        /// </summary>
        public int SendMessage(string MessageID, string MessageBody, out IMessageResponses MessageResult)
        {
            this.mrc = new MessageResponseCollection();
            string xmlNotUsed = "";
            
            // build the message
            string strMessageXml = "<MessageTypeDescriptor MessageId='"
				+ MessageID
				+ "'>" + MessageBody + "</MessageTypeDescriptor>";

            // The board returns the response XML; assigning it to the collection is what makes
            // ErrorCount meaningful on the next lines.
            mrc.Xml = mb.SendMessage(strMessageXml, xmlNotUsed);

            MessageResult = mrc;
            return mrc.ErrorCount;
        }

        public int SendMessage(string MessageID, DataSet MessageBody, out IMessageResponses mrcResult)
        {
            return SendMessage(MessageID,MessageBody.GetXml(),out mrcResult);
        }
    }

	/// <summary>
	/// Every send goes through a board built from the chosen application's catalog, and every send
	/// carries the path, user and password given to the constructor.
	/// </summary>
	public class RMTSMessageHub : IRMTSMessagingMRC, IRMTSMessagingDS
	{
		#region Messaging vars
		/// <summary>
		/// Path, application, user and password come from the constructor; the shared folder is
		/// filled by GetCatalogPath; the catalog path and license key are chosen by the application
		/// switch.
		/// </summary>
		private string strDatapath;
		private string strShared_Dir;
		private IMessageBoard mb;
		private MessageResponseCollection mrc;
		private string strMessagedApplication;
        private string strUser;
        private string strPassword;
		private string strLicense_Key;
		private string strCatalog_Path;
		#endregion Messaging vars

		/// <summary>
		/// Create the TS Messaging object for given application catalog.
		/// </summary>
		/// <param name="Path">The path to the database</param>
		/// <param name="Application">The application to message.</param>
        /// <param name="User">The user name</param>
        /// <param name="Password">The password</param>
        public RMTSMessageHub(string Path, string Application, string User, string Password)
		{
			this.strDatapath=Path;
			this.strMessagedApplication=Application;
            strUser = User;
            strPassword = Password;
			// Only the three MessagedApplication values are accepted; any other value, null
			// included, throws before the registry is read.
			switch(this.strMessagedApplication)
			{
				case MessagedApplication.GL:
					this.strCatalog_Path=Catalog_Path.GL;
					this.strLicense_Key=License_Key.GL;
					break;
				case MessagedApplication.AP:
					this.strCatalog_Path=Catalog_Path.AP;
					this.strLicense_Key=License_Key.AP;
					break;
				case MessagedApplication.CM:
					this.strCatalog_Path=Catalog_Path.CM;
					this.strLicense_Key=License_Key.CM;
					break;
				default:
					throw new RMTSMessagingException("Messaging not supported for Application " + this.strMessagedApplication);
			}
			// Must run before the concatenation below; it throws if the registry key or value is
			// missing.
			this.GetCatalogPath();
			// Plain concatenation with no separator added, so the catalog constants supply the
			// leading backslash: "D:" plus the GL path gives
			// "D:\Shared\Config\RoutingCatalogs\GL\GLMessaging.xml".
			string catalogPath = this.strShared_Dir+this.strCatalog_Path;
            mb = MessageBoardFactory.CreateMessageBoardFromCatalogFile(catalogPath);
            // The handler is taken off the process-wide event before it is added, so however many
            // hubs are built, it is there once.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(ResolveAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
		}

        /// <summary>
        /// Get the Assembly
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        /// <returns>
        /// The assembly that was resolved.
        /// </returns>
        private static Assembly ResolveAssembly(Object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            string assemblyAsDllPath;

            if (args.Name.IndexOf(',') < 0)
            {
                assemblyAsDllPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name + ".dll");
            }
            else
            {
                assemblyAsDllPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll");
            }

            // When no such file exists, null is returned, so the runtime carries on with its usual
            // load failure.
            if (File.Exists(assemblyAsDllPath))
            {
                assembly = Assembly.LoadFile(assemblyAsDllPath);
            }

            return assembly;
        }

		/// <summary>
		/// Send the message to the given application.
		/// </summary>
        public int SendMessage(string MessageID, string MessageBody, out IMessageResponses MessageResult)
        {
            // The descriptor is rebuilt on each send from the stored connection details; unlike
            // the enterprise hub, the body is passed to the board separately.
            IMessageTypeDescriptor mtd = GetMessageTypeDescriptor(MessageID, this.strDatapath, this.strUser, this.strPassword);
			this.mrc = new MessageResponseCollection();

            this.mrc.Xml = this.mb.SendMessage(mtd.Xml, MessageBody);

            // The cheap text search runs first; the response is parsed into a DataSet only when
            // there are errors and that code appears somewhere in the XML.
            if (this.mrc.ErrorCount > 0 && this.mrc.Xml.IndexOf(RMStrings.ERR_GENERAL_PERVASIVE_HRESULT) >= 0)
            {
                 // Convert the MRC to DataSet for return
                DataSet dsRtn = new DataSet();
                XmlTextReader rdr = null;
                try
                {
                    rdr = new XmlTextReader(new StringReader(this.mrc.Xml));
                    rdr.XmlResolver = null;
                    dsRtn.ReadXml(rdr);
                }
                catch (Exception theException)
                {
                    throw new Exception("RMTSMessageHub.SendMessage Convert MRC to DataSet Exception.", theException);
                }
                // Only the first row of the Error table is checked. If the code appears only
                // elsewhere, no exception is thrown and the error count is returned as usual.
                if (dsRtn.Tables[RMStrings.RESPONSE_TABLE_ERROR].Rows[0][RMStrings.RESPONSE_COLUMN_CODE].ToString() == RMStrings.ERR_GENERAL_PERVASIVE_HRESULT)
                {
                    // The exception message is the code and the error text joined by a space.
                    throw new RMTSMessagingException(dsRtn.Tables[RMStrings.RESPONSE_TABLE_ERROR].Rows[0][RMStrings.RESPONSE_COLUMN_CODE] + " " + dsRtn.Tables[RMStrings.RESPONSE_TABLE_ERROR].Rows[0][RMStrings.RESPONSE_COLUMN_MESSAGE].ToString());
                }
            }


			// Callers can also reach this same collection through the Response property.
			MessageResult = this.mrc;
			return this.mrc.ErrorCount;
		}
        /// <summary>
        /// The body is serialized with GetXml, and the response collection is re-parsed into a new
        /// DataSet; a parse failure is wrapped in a plain Exception.
        /// </summary>
        public int SendMessage(string MessageID, DataSet MessageBody, out DataSet MessageResult)
        {
            IMessageResponses mrc;
            int rtnInt=SendMessage(MessageID, MessageBody.GetXml(), out mrc);
            DataSet dsRtn = new DataSet();

            // Convert the MRC to DataSet for return
            XmlTextReader rdr = null;
            try
            {
                rdr = new XmlTextReader(new StringReader(mrc.Xml));
                rdr.XmlResolver = null;
                dsRtn.ReadXml(rdr);
                MessageResult = dsRtn;
            }
            catch (Exception theException)
            {
                throw new Exception("RMTSMessageHub.SendMessage Convert MRC to DataSet Exception.", theException);
            }
            return rtnInt;
        }

        /// <summary>
        /// Serializes the body with GetXml and passes the result straight on, returning the same
        /// collection and error count.
        /// </summary>
        public int SendMessage(string MessageID, DataSet MessageBody, out IMessageResponses mrcResult)
        {
            return SendMessage(MessageID, MessageBody.GetXml(), out mrcResult);
        }

        /// <summary>
        /// Parses the response collection's XML into a new DataSet; a parse failure is wrapped in a
        /// plain Exception.
        /// </summary>
        public int SendMessage(string MessageID, string MessageBody, out DataSet MessageResult)
        {
            IMessageResponses mrc;
            int rtnInt = SendMessage(MessageID, MessageBody, out mrc);
            DataSet dsRtn = new DataSet();

            // Convert the MRC to DataSet for return
            XmlTextReader rdr = null;
            try
            {
                rdr = new XmlTextReader(new StringReader(mrc.Xml));
                rdr.XmlResolver = null;
                dsRtn.ReadXml(rdr);
                MessageResult = dsRtn;
            }
            catch (Exception theException)
            {
                throw new Exception("RMTSMessageHub.SendMessage Convert MRC to DataSet Exception.", theException);
            }
            return rtnInt;
        }
		/// <summary>
		/// Create the message with extended informatoin for sending it to the other app.
		/// </summary>
		/// <param name="strMessageID">The name of the message.</param>
		/// <param name="strDatabase">The database path.</param>
		/// <param name="strUser">The user name.</param>
		/// <param name="strPassword">The password.</param>
		/// <returns>The Message Type Descriptor.</returns>
		private IMessageTypeDescriptor GetMessageTypeDescriptor(string strMessageID,string strDatabase,string strUser, string strPassword)
		{
			IMessageTypeDescriptor mtd = new MessageTypeDescriptor(strMessageID);
			mtd.MustHaveTarget=true;
			// The user and password are escaped, since they are placed inside double-quoted
			// attributes and may hold a quote, an ampersand or a less-than sign; the path arrives
			// already escaped from RMAppInterface.Initialize.
			mtd.ExtendedXml = mtd.ExtendedXml + "<LibraryLicense Name = \"" + this.strMessagedApplication
				+ "\" ID = \"" + this.strLicense_Key + "\"/>";
			mtd.ExtendedXml = mtd.ExtendedXml + "<DataConnection URL = \"" + this.strDatapath + "\"/>";
			mtd.ExtendedXml = mtd.ExtendedXml + "<Security UID=\"" + System.Security.SecurityElement.Escape(this.strUser) + "\" Password = \"" 
				+ System.Security.SecurityElement.Escape(this.strPassword) + "\"/>";
			// The extended XML gains three elements in this order, LibraryLicense, DataConnection
			// and Security, appended after whatever the new descriptor already held.
			return mtd;
		}

		/// <summary>
		/// Get the path to the message catalog files.
		/// </summary>
		private void GetCatalogPath()
		{
            // Get the Application Data Directory (e.g. drive:\Shared) and assign to the shared folder
            using (RegistryKey tlreg_keys = Registry.LocalMachine.OpenSubKey(Registry_Key.SOLVINOR_PATH))
            {
                // A missing key and a missing value both leave the field null, which is then
                // reported below; a value that is not a string makes the cast throw.
                this.strShared_Dir = tlreg_keys == null ? null : (string)tlreg_keys.GetValue("Application Data Directory");
            }
            if (this.strShared_Dir == null)
            {
                throw new RMTSMessagingException("TS shared folder not found in Registry at " + Registry_Key.SOLVINOR_PATH + ".");
            }
		}
		/// <summary>
		/// Returns the collection from the most recent send, or null if nothing has been sent yet.
		/// </summary>
		[CLSCompliant(false)]
		public MessageResponseCollection Response
		{
			get{return this.mrc;}
		}
	}

	/// <summary>
	/// These values drive the constructor's switch and are sent as the LibraryLicense Name.
	/// </summary>
	public class MessagedApplication
	{
		public const string GL="GLMessaging";
		public const string AP="APMessaging";
		public const string CM="CMMessaging";
	}

	/// <summary>
	/// Matched to the application in the constructor and sent as the LibraryLicense ID.
	/// </summary>
	public class License_Key
	{
		public const string GL="GL-LICENSE-KEY-PLACEHOLDER";
		public const string AP="AP-LICENSE-KEY-PLACEHOLDER";
		public const string CM="CM-LICENSE-KEY-PLACEHOLDER";
	}

	/// <summary>
	/// Relative to the registry's shared directory, and each begins with a backslash so that plain
	/// concatenation works.
	/// </summary>
	public class Catalog_Path
	{
		public const string GL=@"\Shared\Config\RoutingCatalogs\GL\GLMessaging.xml";
		public const string AP=@"\Shared\Config\RoutingCatalogs\AP\APMessaging.xml";
		public const string CM=@"\Shared\Config\RoutingCatalogs\CM\CMMessaging.xml";
	}

	/// <summary>
	/// Opened under HKEY_LOCAL_MACHINE by GetCatalogPath.
	/// </summary>
	public class Registry_Key
	{
		public const string SOLVINOR_PATH = @"SOFTWARE\Solvinor\General";
	}

	/// <summary>
	/// Passed as MessageID. Some values differ from the constant names, for example GETPEDATE sends
	/// "GetPeriodEndDate", and the value is what reaches the target.
	/// </summary>
	public class GLMessageID
	{
		public const string FORMAT                  = "Format";
		public const string POST                    = "Post";
		public const string GET                     = "Get";
		public const string GETACCOUNTINGMETHOD     = "GetAccountingMethod";
		public const string BUILDACCOUNTS           = "BuildAccounts";
		public const string BUILDINTERCOMPANYACCOUNTS = "BuildIntercompanyAccounts";
		public const string CHECKRESOURCEACCESSIBILITY = "CheckResourceAccessibility";
		public const string GETCUSTOMDESCRIPTIONS   = "GetCustomDescriptions";
		public const string GETYEDATE               = "GetYEDate";
		public const string GETPEDATE               = "GetPeriodEndDate";
		public const string GETPREFIXSECTIONNAME    = "GetPrefixSectionName";
		public const string UNFORMAT                = "Unformat";
		public const string VALIDATEACCOUNTINGDATE  = "ValidateAccountingDate";
		public const string VALIDATEACCOUNT         = "ValidateAccounts";
		public const string ISCALENDARDATE          = "IsCalendarDate";
		public const string GETACTIVITY             = "GetActivity";
        public const string GETROLLINGBUDGET        = "GetRollingBudget";

	}

	public class CMMessageID
	{
		public const string GET="Get";
	}
	public class APMessageID
	{
		public const string POST="Post";
	}

    /// <summary>
    /// The table and column names are the ones used to read the first error out of a parsed
    /// response.
    /// </summary>
    public class RMStrings
    {
        public const string APPLICATION_OF_ORIGIN = "RM";
        public const string DESCRIPTION = "Residential Management";
        public const string ERR_GENERAL_PERVASIVE_HRESULT = "-2143026688";
        public const string RESPONSE_COLUMN_CODE = "Code";
        public const string RESPONSE_COLUMN_MESSAGE = "Message";
        public const string RESPONSE_TABLE_ERROR = "Error";
    }

    /// <summary>
    /// Both hubs implement both interfaces, so either hub can be used through either pair of
    /// overloads.
    /// </summary>
    public interface IRMTSMessagingDS
    {
        int SendMessage(string MessageID, DataSet MessageBody, out DataSet MessageResult);
        int SendMessage(string MessageID, string MessageBody, out DataSet MessageResult);
    }
    public interface IRMTSMessagingMRC
    {
        int SendMessage(string MessageID, string MessageBody, out IMessageResponses MessageResult);
        int SendMessage(string MessageID, DataSet MessageBody, out IMessageResponses mrcResult);
    }
}
