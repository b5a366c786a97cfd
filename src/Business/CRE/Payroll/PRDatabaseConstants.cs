/*
 * Holds string constants for the payroll data: file abbreviations paired with default file names,
 * table build IDs that the factories hand to metadata validators, and the database command group
 * name.
 */
using System;

namespace Sage.Business.CRE.Payroll
{
    public class PRDatabaseConstants
    {
        // persistent file name abbreviation
        public const String PRS_FILE_ABBR = "PRS";
        public const String DEFAULT_PRS_FILE_NAME = "system";

        public const String PRM_FILE_ABBR = "PRM";
        public const String DEFAULT_PRM_FILE_NAME = "master";

        public const String PRT_FILE_ABBR = "PRT";
        public const String DEFAULT_CURRENT_PRT_FILE_NAME = "current";

        #region "Table Build IDs"
        /// <summary>
        /// Each build ID's value is the same text as its name, so passing the constant or the
        /// literal string selects the same metadata.
        /// </summary>
        public const String PRM_MASTER_PAYROLL_CONTROLS = "PRM_MASTER_PAYROLL_CONTROLS";
        public const String PRM_MASTER_EMPLOYEE = "PRM_MASTER_EMPLOYEE";
        public const String PRM_MASTER_EMPLOYEE_PAY = "PRM_MASTER_EMPLOYEE_PAY";
        public const String PRM_MASTER_EMPLOYEE_DEDUCT = "PRM_MASTER_EMPLOYEE_DEDUCT";
        public const String PRM_MASTER_EMPLOYEE_FRINGE = "PRM_MASTER_EMPLOYEE_FRINGE";
        public const String PRM_MASTER_EMPLOYEE_STATE= "PRM_MASTER_EMPLOYEE_STATE";
        public const String PRM_MASTER_EMPLOYEE_TAX = "PRM_MASTER_EMPLOYEE_TAX";

        public const String PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS = "PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS";
        public const String PRS_SYSTEM_CM_SETTINGS = "PRS_SYSTEM_CM_SETTINGS";
        public const String PRS_SYSTEM_GL_ENTRY_SETTINGS = "PRS_SYSTEM_GL_ENTRY_SETTINGS";
        public const String PRS_SYSTEM_JC_ENTRY_SETTINGS = "PRS_SYSTEM_JC_ENTRY_SETTINGS";
        #endregion

        /// <summary>
        /// Internal, so visible only inside this assembly; the factories pass it as the command
        /// group to their data agents.
        /// </summary>
        internal const String PRCommandGroup = "CRE_PR_DbCommands";
    }

}
