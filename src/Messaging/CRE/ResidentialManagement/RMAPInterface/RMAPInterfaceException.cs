using System;

namespace Sage.Messaging.CRE.ResidentialManagement.RMAPInterface
{
    /// <summary>
    /// Class definition for exception class
    /// </summary>
    [Serializable]
    public class RMAPInterfaceException : ApplicationException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RMAPInterfaceException()
            : base()
        { }

        /// <summary>
        /// Constructor that takes the exception message
        /// </summary>
        /// <param name="message">String of the exception message</param>
        public RMAPInterfaceException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor that takes the exception message and inner exception
        /// </summary>
        /// <param name="message">String of the exception message</param>
        /// <param name="inner">Instance of the inner exception</param>
        public RMAPInterfaceException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
