namespace Sage.Messaging.CRE.ResidentialManagement.RMApplicationInterface
{
    /// <summary>
    /// This class contains all of the strings which are static constants
    /// across the product and done reoccuring enough to be included in
    /// RMAppInterface itself.
    /// </summary>
    public class RMAppStaticStrings
    {
        /// <summary>
        /// Each error prefix ends in a newline so appended detail, such as the response XML, starts
        /// on its own line.
        /// </summary>
        public const string ERR_EX_MISSINGRESPONSE = 
            "Missing message response table." + "\n";        
        public const string ERR_EX_ERRORSINRESPONSE =
            "Errors in response." + "\n";

        public const string RESPONSE_TABLE_MESSAGERESPONSE =
            "MessageResponse";
        public const string RESPONSE_TABLE_ERRORS =
            "Errors";
        /// <summary>
        /// ExecMessage treats only the singular "Error" table as a failure; the "Errors" table
        /// alone does not trigger an exception.
        /// </summary>
        public const string RESPONSE_TABLE_ERROR =
            "Error";
        public const string RESPONSE_COLUMN_CODE =
            "Code";
    }
}
