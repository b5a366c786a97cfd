/*
 * Declares the Record of Employment lookups: one call that takes two file paths, one that closes
 * files, and queries that turn an integer index into a string code or a yes/no flag. The queries
 * come in groups for pay period, termination reason, vacation pay, other monies and special
 * payments.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    /// <summary>
    /// Record of Employment codes from the payroll files' data dictionaries.
    /// </summary>
    public interface IROEMetaData
    {
        void ConfigureROEMetaData(string prsFilePath, string prmFilePath);
        /// <summary>
        /// Pay periods have only a code translation, with no date or amount flags.
        /// </summary>
        string TranslatePayPeriodToROECode(int nPayPeriodIndex);
        string TranslateTerminationReasonToROECode(int nTerminationReasonIndex);
        bool AreTerminationReasonCommentsMandatory(int nTerminationReasonIndex);
        string TranslateVacationPayToROECode(int nVacationPayIndex);
        bool IsVacationPayStartDateAllowed(int nVacationPayIndex);
        bool IsVacationPayEndDateAllowed(int nVacationPayIndex);
        bool IsVacationPayAmountMandatory(int nVacationPayIndex);
        string TranslateOtherMoniesToROECode(int nOtherMoniesIndex);
        bool IsOtherMoniesStartDateAllowed(int nOtherMoniesIndex);
        bool IsOtherMoniesEndDateAllowed(int nOtherMoniesIndex);
        bool IsOtherMoniesAmountMandatory(int nOtherMoniesIndex);
        string TranslateSpecialPaymentsToROECode(int nSpecialPaymentsIndex);
        bool IsSpecialPaymentsAmountMandatory(int nSpecialPaymentsIndex);
        void CloseFiles();
    }
}
