/*
 * Defines the serializable exceptions raised while building and checking ROE records. Each one
 * supplies its text by overriding Message instead of passing it to the base Exception constructor.
 * Only BlockCountMaxedOutException takes an argument. The rest have a fixed text and carry no
 * detail about the failing value.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    /// <summary>
    /// The message is built once in the constructor; blockName "X" gives "Cannot add any more X
    /// nodes".
    /// </summary>
    [Serializable]
    public class BlockCountMaxedOutException : Exception
    {
        private readonly string _exceptionMessage;

        public BlockCountMaxedOutException(string blockName)
        {
            _exceptionMessage = string.Concat("Cannot add any more ", blockName, " nodes");

        }

        public override string Message
        {
            get
            {
                return _exceptionMessage;
            }
        }
    }

    /// <summary>
    /// Takes no arguments, so the employee with the duplicate record is not carried by the
    /// exception.
    /// </summary>
    [Serializable]
    public class DuplicateRoeRecordFoundException : Exception
    {
        public DuplicateRoeRecordFoundException()
        {
            
        }

        public override string Message
        {
            get
            {
                return ("Cannot add more than one ROE Record for an employee");
            }
        }
    }

    /// <summary>
    /// The message names neither the missing block nor the block that depends on it.
    /// </summary>
    [Serializable]
    public class DependentBlockIsMissingException : Exception
    {
        public DependentBlockIsMissingException()
        {
            
        }

        public override string Message
        {
            get
            {
                return ("Dependent block is missing");
            }
        }
    }

    /// <summary>
    /// Fixed message; the unexpected block's name is not recorded.
    /// </summary>
    [Serializable]
    public class BlockShouldNotBeAddedException : Exception
    {
        public BlockShouldNotBeAddedException()
        {
            
        }
    
        public override string Message
        {
            get
            {
                return ("Unexpected ROE block");
            }
        }
    }

    /// <summary>
    /// Fixed message; the missing mandatory block is not named.
    /// </summary>
    [Serializable]
    public class MandatoryBlockMissingException : Exception
    {
        public MandatoryBlockMissingException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Mandatory ROE block is missing");
            }
        }
    }

    /// <summary>
    /// Separate from MandatoryBlockMissingException; it reports a record lacking one or more blocks
    /// without naming them.
    /// </summary>
    [Serializable]
    public class IncompleteROERecordException : Exception
    {
        public IncompleteROERecordException()
        {

        }

        public override string Message
        {
            get
            {
                return ("The ROE Record is missing one or more blocks.");
            }
        }
    }

    /// <summary>
    /// Fixed message; ROEUtility.ValidSerialNumber reports a bad serial number by returning false
    /// rather than throwing this.
    /// </summary>
    [Serializable]
    public class InvalidSerialNumberException : Exception
    {
        public InvalidSerialNumberException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Serial Number");
            }
        }
    }

    /// <summary>
    /// Fixed message; CommonCanadaValidation.ValidEmployerPayrollReferenceNumber returns false
    /// rather than throwing this.
    /// </summary>
    [Serializable]
    public class InvalidEmployerPayrollReferenceNumberException : Exception
    {
        public InvalidEmployerPayrollReferenceNumberException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Employer Payroll Reference Number");
            }
        }
    }

    /// <summary>
    /// Fixed message; the reason ValidEmployerBusinessNumber puts in its strError output is not
    /// carried here.
    /// </summary>
    [Serializable]
    public class InvalidEmployerBusinessNumberException : Exception
    {
        public InvalidEmployerBusinessNumberException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Employer Business Number");
            }
        }
    }

    /// <summary>
    /// Thrown by ROEUtility.GetMaxPayPeriodForPayPeriodType for any pay period type outside 1 to 8.
    /// </summary>
    [Serializable]
    public class InvalidPayPeriodTypeException : Exception
    {
        public InvalidPayPeriodTypeException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Pay Period Type");
            }
        }
    }

    /// <summary>
    /// Fixed message; ROEUtility.ValidAmount reports amounts outside 0.01 to 999999.99 by returning
    /// false instead.
    /// </summary>
    [Serializable]
    public class InvalidAmountException : Exception
    {
        public InvalidAmountException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Amount");
            }
        }
    }

    /// <summary>
    /// Fixed message; the rejected code is not attached.
    /// </summary>
    [Serializable]
    public class InvalidVacationPayCodeException : Exception
    {
        public InvalidVacationPayCodeException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Vacation Pay Code");
            }
        }
    }

    /// <summary>
    /// Fixed message; the rejected code and amount are not attached.
    /// </summary>
    [Serializable]
    public class InvalidOtherMoniesCodeException : Exception
    {
        public InvalidOtherMoniesCodeException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Other Monies Code");
            }
        }
    }

    /// <summary>
    /// Fixed message with no period or amount attached.
    /// </summary>
    [Serializable]
    public class MissingInsurableEarningsInfoException : Exception
    {
        public MissingInsurableEarningsInfoException()
        {
        }
        public override string Message
        {
            get
            {
                return ("Missing Insurable Earnings");
            }
        }
    }

    /// <summary>
    /// Fixed message; the rejected code is not attached.
    /// </summary>
    [Serializable]
    public class InvalidSeparationCodeException : Exception
    {
        public InvalidSeparationCodeException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Separation Code");
            }
        }
    }

    /// <summary>
    /// Fixed message; the number itself is not attached.
    /// </summary>
    [Serializable]
    public class InvalidSocialInsuranceNumberException : Exception
    {
        public InvalidSocialInsuranceNumberException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Social Insurance Number");
            }
        }
    }

    /// <summary>
    /// Thrown by ROEUtility.GetSpecialPaymentsPeriod for any period other than 1 or 2.
    /// </summary>
    [Serializable]
    public class InvalidSpecialPaymentsPeriodException : Exception
    {
        public InvalidSpecialPaymentsPeriodException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Special Payments Period");
            }
        }
    }


    /// <summary>
    /// Fixed message; the rejected code is not attached.
    /// </summary>
    [Serializable]
    public class InvalidSpecialPaymentsCodeException : Exception
    {
        public InvalidSpecialPaymentsCodeException()
        {
        }

        public override string Message
        {
            get
            {
                return ("Invalid Special Payments Code");
            }
        }
    }
}
