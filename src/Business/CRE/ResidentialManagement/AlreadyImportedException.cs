using System;
namespace Sage.Business.CRE.ResidentialManagement
{
    /// <summary>
    /// Thrown when the file was imported already; the dialog asks before importing it again.
    /// </summary>
    public class AlreadyImportedException : ApplicationException
    {
        public AlreadyImportedException(string Message)
            : base(Message)
        {
        }
    }
}
