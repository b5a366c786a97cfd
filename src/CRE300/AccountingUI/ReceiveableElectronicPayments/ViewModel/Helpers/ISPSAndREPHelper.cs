namespace Sage.CRE300.AccountingUI.ReceiveableElectronicPayments.ViewModel.Helpers
{
    /// <summary>
    /// Interface for SPS/REP Helper object
    /// </summary>
    public interface ISPSAndREPHelper
    {
        /// <summary>
        /// Creates a new payment for an SPS/REP company
        /// This overload does not return the new REP item.
        /// </summary>
        /// <param name="bankAccount">The bank account</param>
        /// <param name="customer">The customer number</param>
        /// <param name="amount">The payment amount</param>
        /// <param name="lockRecords">A flag that determines whether or not to lock records before starting the operation</param>
        /// <returns>A status that describes the outcome</returns>
        SPSAndREPHelperStatus CreatePayment(string bankAccount, string customer, double amount, bool lockRecords);

        /// <summary>
        /// Creates a new payment for an SPS/REP company
        /// This overload return the new REP item's electronic payment ID
        /// </summary>
        /// <param name="bankAccount">The bank account</param>
        /// <param name="customer">The customer number</param>
        /// <param name="amount">The payment amount</param>
        /// <param name="lockRecords">A flag that determines whether or not to lock records before starting the operation</param>
        /// <param name="electronicPaymentID">The ID of the new receipt/memo item</param>
        /// <returns>A status that describes the outcome</returns>
        SPSAndREPHelperStatus CreatePayment(string bankAccount, string customer, double amount, bool lockRecords, out string electronicPaymentID);

        /// <summary>
        /// Replaces a source string with custom SPS/REP descriptions
        /// </summary>
        /// <param name="source">The source string</param>
        /// <returns>The modified description or an empty string if an error occurrs</returns>
        string ReplaceCustomDescriptions(string source);

        /// <summary>
        /// Gets the length of a field, considering the custom field length switch
        /// </summary>
        /// <param name="fieldCode">The field code</param>
        /// <param name="sectionNumber">The file section number</param>
        /// <returns>The adjusted field length or -1 if the operation fails</returns>
        int GetFieldWidth(int fieldCode, int sectionNumber);

        /// <summary>
        /// Returns whether the given GL account is valid. The other members report failure in their
        /// own ways: CreatePayment through a status, ReplaceCustomDescriptions with an empty
        /// string, GetFieldWidth with -1, and the lock calls with false plus a message.
        /// TestLockRecords treats records locked by the same employee as open, so it returns true
        /// even when a lock already exists. UnlockRecords releases only what LockRecords took, so
        /// each LockRecords call should be paired with UnlockRecords. CreatePayment takes a
        /// lockRecords flag to decide whether it locks records before starting.
        /// </summary>
        bool ValidateGLAccount(string glAccount);

        /// <summary>
        /// Performs two tasks:
        /// 1) Tests to see if records have already been locked
        /// 2) If so, it also tests to see if someone else locked them
        /// 
        /// If #1 = false or (#1 = true and the employee who locked the records is the same employee), we assume they’re unlocked (or at least for us to lock).
        /// If #1 = true and the employee who locked the records is a different employee, we assume they’re locked.
        /// </summary>
        /// <param name="bankAccount">The bank account</param>
        /// <param name="customer">The customer number</param>
        /// <param name="message">The result message if the method returns false or an empty string</param>
        bool TestLockRecords(string bankAccount, string customer, out string message);

        /// <param name="bankAccount">The bank account</param>
        /// <param name="customer">The customer number</param>
        /// <param name="message">The result message if the method returns false or an empty string</param>
        bool LockRecords(string bankAccount, string customer, out string message);

        /// <summary>
        /// Method to unlock records that were previously locked by the LockRecords method.
        /// </summary>
        /// <returns>The success or failure of the operation</returns>
        bool UnlockRecords();
    }
}
