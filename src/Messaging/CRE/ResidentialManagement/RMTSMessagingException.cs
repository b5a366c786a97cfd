/*
 * Declares an internal, serializable ApplicationException subclass whose constructors hand an
 * optional message straight to the base class.
 */
using System;
using System.Xml.Serialization;
using Sage.Messaging.CRE.ResidentialManagement;
namespace Sage.Messaging.CRE.ResidentialManagement
{
    [Serializable]
    internal class RMTSMessagingException : System.ApplicationException
    {
        public RMTSMessagingException() { }
        public RMTSMessagingException(string message) : base(message) { }
        /// <summary>
        /// Keeps the caught exception as InnerException, so a lower-level failure can be wrapped
        /// without losing its stack trace.
        /// </summary>
        public RMTSMessagingException(string message, System.Exception inner) : base(message, inner) { }
    }
}
