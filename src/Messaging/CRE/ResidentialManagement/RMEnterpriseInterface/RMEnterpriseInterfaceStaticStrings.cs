/*
 * Holds the message names sent to the hub, the table and column names read from its responses,
 * exception text, and error codes compared against the Code column.
 */
namespace Sage.Messaging.CRE.ResidentialManagement.RMEnterpriseInterface
{
    public class RMEnterpriseInterfaceStaticStrings
    {
        //Messages
        public const string DLG_DATAFOLDER_SELECT = "Dlg.Datafolder.Select";
        public const string DATAFOLDER_GETCOMPANYNAME = "Datafolder.GetCompanyName";
        public const string DATAFOLDER_ISVALID = "Datafolder.IsValid";

        // Message return stuff
        public const string MSG_RETURN_PARAM = "ReturnParam";
        /// <summary>
        /// ReturnSingleValue picks the row whose Name column equals this value and reads its text
        /// from the column named next.
        /// </summary>
        public const string MSG_RETURN_VALUE = "ReturnValue";
        public const string MSG_RETURNPARAM_TEXT = "ReturnParam_Text";

        public const string RESPONSE_COLUMN_CODE = "Code";
        public const string RESPONSE_COLUMN_NAME = "Name";
        public const string RESPONSE_COLUMN_MESSAGE = "Message";

        /// <summary>
        /// Error responses are read from the first row of this table.
        /// </summary>
        public const string RESPONSE_TABLE_ERROR = "Error";

        public const string MSG_GET_DATAFOLDER_NAME = @"<Properties Folder=""{0}""></Properties>";
        public const string MSG_ISVALID = @"<Properties Folder=""{0}""></Properties>";

        //Exceptions
        public const string MSG_ERROR = "Response contains errors.\n";
        public const string MSG_EX_NO_PARAMS_IN_RESPONSE = "No parameters in response.\n";

        public const string MSG_LOGIN_FAILED = "Failed to login to Sage Timberline security.";
    }

    public class RMEnterpriseInterfaceExceptionErrorCodes
    {
        /// <summary>
        /// Compared by string equality with the Code column's text, so the decimal form must match
        /// exactly.
        /// </summary>
        public const string ERR_INVALID_FOLDER = "-2147467259";
        public const string ERR_GENERAL_PERVASIVE_HRESULT = "-2143026688";
    }
}
