/*
 * Gathers ROE helpers: a numeric error code enum, converters from stored integer options to the
 * letter codes used on the record, pay period and hours limits, and value checks. The letter
 * converters fall back to a default for unknown input. The pay period and special payments
 * converters throw instead.
 */
using System;
using Sage.Business.CRE.Payroll.Common;



namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public static class ROEUtility
    {
        /// <summary>
        /// INVALID_ERROR_CODE is -1 and NO_ERRORS is 0. The rest count up from 1 in declaration
        /// order, so INVALID_PAY_PERIOD_TYPE is 4, and inserting a member shifts the value of every
        /// member after it.
        /// </summary>
        public enum ErrorCodeTypeManaged
        {
            INVALID_ERROR_CODE = -1,
            NO_ERRORS = 0,
            INVALID_SERIAL_NUMBER,
            INVALID_EMPLOYER_PAYROLL_REFERENCE_NUMBER,
            INVALID_EMPLOYER_BUSINESS_NUMBER,
            INVALID_PAY_PERIOD_TYPE,
            NO_SIN,
            INVALID_SOCIAL_INSURANCE_NUMBER,
            NO_EMPLOYEE_FIRST_NAME,
            NO_EMPLOYEE_LAST_NAME,
            NO_EMPLOYEE_ADDRESS1,
            NO_FIRST_DAY,
            NO_LAST_DAY,
            NO_FINAL_PAY_PERIOD_ENDING_DATE,
            DATE_OF_RECALL_TOO_EARLY,
            NO_INS_HOURS,
            TOO_MANY_INS_HOURS,
            NO_INS_EARNINGS,
            TOO_MANY_PAY_PERIODS,
            MISSING_INSURABLE_EARNINGS,
            INVALID_TERMINATION_REASON,
            NO_CONTACT_FIRST_NAME,
            NO_CONTACT_LAST_NAME,
            NO_CONTACT_AREA_CODE,
            NO_CONTACT_PHONE_NUMBER,
            NO_REASON,
            INVALID_VACATION_PAY_CODE,
            INVALID_VACATION_PAY_AMOUNT,
            INVALID_HOLIDAY_PAY_AMOUNT,
            INVALID_OTHER_MONIES_PAY_CODE,
            INVALID_OTHER_MONIES_PAY_AMOUNT,
            NO_COMMENTS,
            INCOMPLETE_ROE_INFORMATION,
            UNABLE_TO_GENERATE_ROE
        }

        /// <summary>
        /// 1 gives "E" and 2 gives "F"; any other value, including 0, falls back to "E".
        /// </summary>
        public static string GetPrintingLanguage(int language)
        {
            switch (language)
            {
                case 1:
                    return "E";
                case 2:
                    return "F";
                default:
                    return "E";
            }
        }

        /// <summary>
        /// 1 maps to "D" and 2 to "S"; anything else maps to "D".
        /// </summary>
        public static string GetIssueType(int issueType)
        {
            switch (issueType)
            {
                case 1:
                    return "D";
                case 2:
                    return "S";
                default:
                    return "D";
            }
        }

        /// <summary>
        /// Type 1 allows 53 periods, type 2 allows 27, type 3 allows 25, and types 4 through 8
        /// allow 13. Any other value throws InvalidPayPeriodTypeException instead of returning a
        /// default.
        /// </summary>
        public static int GetMaxPayPeriodForPayPeriodType(int payPeriodType)
        {
            switch (payPeriodType)
            {
                case 1:
                    return 53;
                case 2:
                    return 27;
                case 3:
                    return 25;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    return 13;
                default:
                    throw new InvalidPayPeriodTypeException();
            }
        }

        /// <summary>
        /// Whole days between the dates times 24, capped at 8904: 10 days gives 240, and 400 days
        /// gives 9600, which is cut to 8904. TimeSpan.Days drops a partial day, and a last day
        /// before the first gives a negative result.
        /// </summary>
        public static int GetMaxInsurableHours(DateTime firstDayWorked, DateTime lastDayForWhichPaid, int payPeriodType)
        {
            int resultantHours = (lastDayForWhichPaid - firstDayWorked).Days * 24;
            return Math.Min(resultantHours, 8904);
        }

        /// <summary>
        /// 1, 2 and 3 give "U", "N" and "Y"; any other value gives "U".
        /// </summary>
        public static string GetExpectedRecallCode(int recallCode)
        {
            switch (recallCode)
            {
                case 1:
                    return "U";
                case 2:
                    return "N";
                case 3:
                    return "Y";
                default:
                    return "U";
            }
        }

        /// <summary>
        /// Only 1 ("D") and 2 ("W") are accepted; anything else throws
        /// InvalidSpecialPaymentsPeriodException.
        /// </summary>
        public static string GetSpecialPaymentsPeriod(int period)
        {
            switch (period)
            {
                case 1:
                    return "D";
                case 2:
                    return "W";
                default:
                    throw new InvalidSpecialPaymentsPeriodException();
            }
        }

        #region "Validation"

        /// <summary>
        /// Both bounds are inclusive, so 0.01 and 999999.99 pass while 0 and negative amounts fail.
        /// </summary>
        public static bool ValidAmount(double amount)
        {
            return ((amount >= 0.01) && (amount <= 999999.99));
        }

        public static bool ValidSerialNumber(string serialNumber)
        {
            // serial number is a character 'W' followed by exactly 8 digits.
            return CommonStrings.StringMatchesFormat("W99999999", serialNumber);
        }

        #endregion

    }
}
