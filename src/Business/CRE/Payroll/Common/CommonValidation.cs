using System;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.Common
{
    /// <summary>
    /// Validation shared by the payroll agents.
    /// </summary>
    public static class CommonValidation
    {
        /// <summary>
        /// No amount may be negative, and a percentage can't pass 100.
        /// </summary>
        public static bool ValidAmountForCalcMethod(double amount, PRConstants.CalcMethod method, out string error)
        {
            error = "";
            if (amount < 0)
            {
                error = StringTable.GetString("AmountNegative");
                return false;
            }
            if (method == PRConstants.CalcMethod.Percent && amount > 100)
            {
                error = StringTable.GetString("PercentOver100");
                return false;
            }
            return true;
        }
    }
}
