using System;

namespace Sage.CRE.Payroll.Public
{
    public class PRConstants
    {
        /// <summary>
        /// How an amount is calculated; the stored EDCALC, EPCALC, MDCALC and PCALC codes.
        /// </summary>
        public enum CalcMethod
        {
            UseDeductionScreen = 0,
            Amount = 1,
            Percent = 2,
            Rate = 3,
            Maintained = 4
        }

        /// <summary>
        /// The kind of a deduction; the stored MDTYPE codes.
        /// </summary>
        public enum DeductionType
        {
            Miscellaneous = 1,
            Pretax = 2
        }
    }

    public class PRServiceConstants
    {
        public const string PRStateTaxGroupTableName = "PRStateTaxGroup";
    }
}
