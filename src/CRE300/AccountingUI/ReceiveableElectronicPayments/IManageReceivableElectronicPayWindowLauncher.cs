namespace Sage.CRE300.AccountingUI.ReceiveableElectronicPayments
{
    using System.Runtime.InteropServices;
    using Sage.CRE300.AccountingUI.Interfaces;

    /// <summary>
    /// Interface to launch Manage Receivable Electronic Payment window.
    /// </summary>
    [Guid("968F8C0C-1A1C-4234-BE06-E3916C0D07AC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
    [ComVisible(true)]
    public interface IManageReceivableElectronicPayWindowLauncher
    {
        /// <summary>
        /// Launches the Manage REP window.
        /// </summary>
        /// <param name="taskID">Task Id of this process.</param>
        /// <param name="cmmFileNum">Company Master File number.</param>
        /// <param name="araFileNum">Customer Payments and Invoices File number.</param>
        /// <param name="armFileNum">Receipts/Credits Note Transaction Audits Master File number.</param>
        /// <param name="arsFileNum">CRE Support File number.</param>
        /// <param name="jcmFileNum">Job Control Master File number.</param>
        /// <param name="cncFileNum">Cash Account Control File number.</param>
        /// <param name="newARTFileNum">Checkbook Receipts File number.</param>
        /// <param name="glmFileNum">GL Master File number.</param>
        /// <param name="masterTXMFileNum">Master Tax & Compliance file number.</param>
        /// <param name="currentARTFileNum">Checkbook Receipts Current File number.</param>
        /// <param name="newJCTFileNum">Job Cost Transactions File number</param>
        /// <param name="currentJCTFileNum">Current Job Cost Transactions File number</param>
        /// <param name="newGLTFileNum">GL Transactions File number</param>
        /// <param name="currentGLTFileNum">Current GL Transactions File number</param>
        /// <param name="activeCNTFileNum">Active CNT File number</param>
        /// <param name="registerCMTFileNum">Transaction Register file number</param>
        /// <param name="endTaskNotifier">Interface pointer to calling application for closing the panel and the procesing task.</param>
        void LaunchManageReceivableElectronicPayWindow(int taskID, int cmmFileNum, int araFileNum, int armFileNum, int arsFileNum, int jcmFileNum, int cncFileNum, int newARTFileNum, int glmFileNum, int masterTXMFileNum, int currentARTFileNum, int newJCTFileNum, int currentJCTFileNum, int newGLTFileNum, int currentGLTFileNum, int activeCNTFileNum, int registerCMTFileNum, IEndTaskNotifier endTaskNotifier);
    }
}
