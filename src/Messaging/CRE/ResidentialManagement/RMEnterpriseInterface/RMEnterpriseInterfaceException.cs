/*
 * Declares a serializable exception type deriving from ApplicationException, with only the three
 * common constructors passing straight to the base class.
 */
namespace Sage.Messaging.CRE.ResidentialManagement.RMEnterpriseInterface
{
    using System;

    [Serializable]
    public class RMEnterpriseInterfaceException : ApplicationException
    {
        public RMEnterpriseInterfaceException()
        {
        }

        public RMEnterpriseInterfaceException(string message) : base(message)
        {
        }

        /// <summary>
        /// The wrapped cause becomes InnerException, keeping the original error's stack trace.
        /// </summary>
        public RMEnterpriseInterfaceException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
