/*
 * Declares a serializable exception that derives from ApplicationException and passes each
 * constructor's arguments straight to the base class.
 */
using System;
namespace Sage.Messaging.CRE.ResidentialManagement.RMGLInterface
{
    [Serializable()]
    public class RMGLInterfaceException : ApplicationException
    {
        /// <summary>
        ///  Default constructor
        /// </summary>
        public RMGLInterfaceException() : base() { }

        public RMGLInterfaceException(string message) : base(message) { }

        /// <summary>
        /// Keeps the causing exception as InnerException, so callers can still reach the original
        /// failure and its stack trace.
        /// </summary>
        public RMGLInterfaceException(string message, Exception inner) : base(message, inner) { }
    }

}
