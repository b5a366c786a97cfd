/*
 * An ApplicationException subclass whose constructors pass a message, and optionally an inner
 * exception, to the base class.
 */
using System;
namespace Sage.Business.CRE.ResidentialManagement
{
    public class ImportDataError : ApplicationException
    {
        public ImportDataError(string Message)
            : base(Message)
        {
        }
        public ImportDataError(string Message, Exception Inner) :
        base(Message, Inner)
        {

        }

    }
}
