/*
 * Holds constant error messages, dialog titles and help file names about choosing a data folder;
 * as const fields, their values are copied into callers when those callers compile.
 */
namespace Sage.Windows.Forms.CRE.ResidentialManagement
{
    public class RMDataFolderSettingsStaticStrings
    {
        /// <summary>
        /// The \n breaks the message into two lines, and the bracketed code at its end matches the
        /// constant's name.
        /// </summary>
        public const string ERR_MSG_RM0030 = "The Sage Timberline Office Data Folder field is empty or does not contain a valid data folder.\nPlease reselect or choose cancel to quit.[RM0030]";
        public const string ERR_MSG_RM0030_TITLE = "Sage Timberline Office Folder Not Found.";
        public const string ERR_MSG_RM0300 = "Another user has updated this data and your changes were not saved. You will need to reenter your changes.  Click [OK] to continue. [RM0300]";
        public const string ERR_MSG_RM0300_TITLE = "Error: Data Conflict!";
        public const string HELP_FILE = "\\RM.chm";
        public const string HELP_BUTTON_TOPIC = "DATA_FOLDER_SETTINGS_HELP_BUTTON.htm";
        public const string ERR_MSG_RM0310_TITLE = "Data Folder Browse Error";
    }
}
