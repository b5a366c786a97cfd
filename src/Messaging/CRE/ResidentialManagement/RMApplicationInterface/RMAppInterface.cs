using System;
using System.Data;
using ADODB;
using Sage.Messaging.CRE.ResidentialManagement;
using Sage.Windows.Forms.CRE.Controls;
using Sage.Data.CRE.ResidentialManagement;
using Sage.Business.Shared;

namespace Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface
{ 
    /// <summary>
    /// The RMAppInterface class sets up the interface between the RMTS and any other application.
    /// </summary>
    public class RMAppInterface
    {
        #region Data Elements
        protected IRMTSMessagingDS rmtsmHub = null;
        protected string MessagedApp;
        
        /* Wait */
        private bool booWaitLoop = false;
        /// <summary>
        /// Set before the dialog thread starts so StartWait reads the current text; calling
        /// startWaitProgress again overwrites it and shares one flag with the running dialog.
        /// </summary>
        private string _strWaitString;
        #endregion
        #region Constructors

        /// <summary>
        /// Creates the interface. Call Initialize before sending messages.
        /// </summary>
        public RMAppInterface()
        {
        }
        #endregion
        #region Public Methods
        
        /// <summary>
        /// Either Initialize or Open prepare an interface DLL for use.
        /// </summary>
        /// <param name="Path">RMTS database path</param>
        /// <param name="User">RMTS user name</param>
        /// <param name="Password">RMTS password</param>
        public virtual void Initialize(string Path, string User, string Password)
        {
            // The path is XML-escaped because it is embedded in a message; user and password are
            // passed as given. MessagedApp is never set here, so a subclass must assign it before
            // calling Initialize.
            rmtsmHub = new RMTSMessageHub(EscapeXML(Path), MessagedApp, User, Password);
        }
        #endregion
        #region Protected Methods
        
        /// <summary>
        /// Sends and processes a messsage to the RM Shared Interface Subsystem.
        /// </summary>
        /// <param name="strMessage">Request to send to the RM Shared Interface Subsystem.</param>
        /// <param name="strMessageID">ID for this message.</param>
        /// <param name="ResultsTable">DataTable containing the data retrieved by the request.</param>
        /// <param name="ErrString">Error string to display if there is nothing in the results data table.</param>
        /// <returns>DataSet containing the response, or null if the results table is missing and no error string is given.</returns>
        protected DataSet ExecMessage(string strMessage, string strMessageID, string ResultsTable, string ErrString)
        {           
            DataSet MessageResponse;
            
            // Throws a NullReferenceException if Initialize has not been called.
            rmtsmHub.SendMessage(strMessageID, strMessage,out MessageResponse);

            // Checks run in a fixed order: a missing response table fails first, then any error
            // table, then the expected results table.
            if (!MessageResponse.Tables.Contains(RMAppStaticStrings.RESPONSE_TABLE_MESSAGERESPONSE))
            {
                throw this.CreateAppIntException(RMAppStaticStrings.ERR_EX_MISSINGRESPONSE);
            }
            
            if (MessageResponse.Tables.Contains(RMAppStaticStrings.RESPONSE_TABLE_ERROR))
            {
                // The whole response XML is appended so the server's error details reach the
                // caller.
                throw this.CreateAppIntException(RMAppStaticStrings.ERR_EX_ERRORSINRESPONSE + 
                    MessageResponse.GetXml());
            }

            if (MessageResponse.Tables.Contains(ResultsTable))
            {
                return MessageResponse;
            }
            else if(ErrString != null) 
            {
                throw this.CreateAppIntException(ErrString);
            }

            // A missing results table with a null ErrString yields null instead of an exception,
            // so callers that pass null must handle a null return.
            return null;
        }
        /// <summary>
        /// This starts a waiting progress and returns to indicate that the Wait progress
        /// has been started and then waits for the wait message to close and exits.
        /// </summary>
        /// <param name="strWaitString">
        /// This is the text that is to be displayed by the calling application.
        /// </param>
        public void startWaitProgress(string strWaitString)
        {
            //Setup boolean for thread
            booWaitLoop = true;

            //Set wait string for waiting thread
            _strWaitString = strWaitString;

            //Spawn a new thread for the wait box
            System.Threading.Thread WaitingThread = new
                System.Threading.Thread(
                new System.Threading.ThreadStart(StartWait));
            // startWaitProgress returns only after the dialog thread is alive, though the dialog
            // itself may not be visible yet.
            WaitingThread.Start();

            /* Spin until the thread is running */
            do
            {
            } while (!(WaitingThread.IsAlive));
        }
        /// <summary>
        /// This spawns off the ShowDialog command and must be run off a different thread since ShowDialog
        /// blocks until a worker is done.
        /// </summary>
        private void StartWait()
        {
            //Blocks until a worker is complete - so off thread.
            Sage.Windows.Forms.CRE.Controls.WaitProgress.ShowDialog( 
                new WorkerDelegate(Waiting), _strWaitString);
        }
        /// <summary>
        /// This is the EXACT thread we want to be waiting on.  This thread isn't used by the application
        /// and simply exists in a worker until the Spin boolean is set to false.
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="args">Not Used</param>
        private void Waiting(
            object sender, 
            WorkerEventArgs args)
        {
            //Spin
            while(booWaitLoop)
            {
                // stopWaitProgress can take up to about 200 ms to end the dialog, because the flag
                // is only checked once per sleep.
                System.Threading.Thread.Sleep(200);
            }
        }
        /// <summary>
        /// Stops the waiting thread and closes the Wait Progress Box.
        /// </summary>
        public void stopWaitProgress()
        {
            // Clearing the flag ends the Waiting worker, which lets the blocking ShowDialog call
            // return and its thread exit.
            booWaitLoop = false;
        }
        /// <summary>
        /// Converts a DataTable into a record set
        /// </summary>
        /// <param name="dsData"></param>
        /// <param name="TableName"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        [CLSCompliant(false)]
        protected ADODB.Recordset DataTableToRS(DataSet dsData, string TableName, string DBName)
        {
            DataTable dtResults;

            // The table is copied so the conversion does not change the caller's DataSet. An
            // unknown TableName returns null here and fails on the Copy call.
            dtResults = dsData.Tables[TableName].Copy();

            return (DSToRS.GetADORS(dtResults, DBName));
        }

        /// <summary>
        /// Overridable so subclasses can raise their own exception type from ExecMessage.
        /// </summary>
        protected virtual ApplicationException CreateAppIntException(string message)
        {
            return new ApplicationException(message);
        }

        /// <summary>
        /// Takes a string and escapes the Entities so that it can be sent in an XML
        /// Message.
        /// </summary>
        protected string EscapeXML(string strXMLIn)
        {
            // Null passes through unchanged so callers can forward optional values.
            if (strXMLIn == null)
            {
                return strXMLIn;
            }
            // Destroy these characters:
            string strTemp = strXMLIn.Replace("\0", "");
            // The ampersand must be escaped first; doing it after the other replacements would
            // turn "&lt;" into "&amp;lt;".
            strTemp = strTemp.Replace("&", "&amp;");
            strTemp = strTemp.Replace("<", "&lt;");
            strTemp = strTemp.Replace(">", "&gt;");
            strTemp = strTemp.Replace("\"", "&quot;");

            return strTemp;
        }

        #endregion
    } /* class RMAppInterface */
}
