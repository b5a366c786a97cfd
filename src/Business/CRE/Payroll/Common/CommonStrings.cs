using System;

namespace Sage.Business.CRE.Payroll.Common
{
    /// <summary>
    /// String helpers shared by the payroll validation code.
    /// </summary>
    public static class CommonStrings
    {
        /// <summary>
        /// A '9' in the format matches one digit; any other character matches itself. The lengths
        /// must be equal, and a null value never matches.
        /// </summary>
        public static bool StringMatchesFormat(string format, string value)
        {
            if (value == null || value.Length != format.Length)
            {
                return false;
            }

            for (int index = 0; index < format.Length; index++)
            {
                if (format[index] == '9' ? (value[index] < '0' || value[index] > '9') : format[index] != value[index])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
