/*
 * Checks Canadian employer identifiers. The business number check runs its tests in a fixed order
 * and stops at the first failure, putting a StringTable message into strError. The short overload
 * runs the same check and drops the message.
 */
using System;

namespace Sage.Business.CRE.Payroll.Common
{
    public static class CommonCanadaValidation
    {
        public static bool ValidEmployerBusinessNumber(string strBusinessNumber)
        {
            string strError = "";
            return ValidEmployerBusinessNumber(strBusinessNumber, out strError);
        }

        public static bool ValidEmployerBusinessNumber(string strBusinessNumber, out string strError)
        {
            strError = "";
            // Trim runs before the emptiness test, so whitespace-only input gets the
            // required-number error; the argument must not be null, since Trim is called on it.
            string businessNumber = strBusinessNumber.Trim();

            if (string.IsNullOrEmpty(businessNumber))
            {
                strError = StringTable.GetString("CanadaBusNumberRequired");
                return false;
            }

            if (!CommonStrings.StringMatchesFormat("999999999RP9999", businessNumber))
            {
                strError = StringTable.GetString("CanadaBusNumberInvalidFormat");
                return false;
            }

            // Only a leading 1, 7 or 8 is accepted.
            if ('1' != businessNumber[0] && '7' != businessNumber[0] && '8' != businessNumber[0])
            {
                strError = StringTable.GetString("CanadaBusNumberInvalidFirstChar");
                return false;
            }

            // the last four digits may not all be zero
            bool allZeros = true;
            // For example, "123456789RP0000" passes the format and first-digit checks but is
            // rejected here. The loop stops at the first non-zero digit.
            string lastFour = businessNumber.Substring(businessNumber.Length - 4, 4);
            for (int index = 0; index <= 3 && allZeros; index++)
            {
                if ('0' != lastFour[index])
                {
                    allZeros = false;
                }
            }

            if (allZeros)
            {
                strError = StringTable.GetString("CanadaBusNumberInvalidLastFour");
                return false;
            }

            return true;
        }

        public static bool ValidSocialInsuranceNumber(string socialInsuranceNumber)
        {
            return true;
        }

        public static bool ValidEmployerPayrollReferenceNumber(string employerPayrollReferenceNumber)
        {
            // Length must be 1 to 26 characters inclusive, so an empty string fails.
            return employerPayrollReferenceNumber.Length > 0 && employerPayrollReferenceNumber.Length <= 26;
        }
    }
}
