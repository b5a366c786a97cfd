using System;
namespace Sage.Business.CRE.ResidentialManagement
{
    /// <summary>
    /// An import that the host hands to the import dialog: the dialog sets both file names and
    /// runs it.
    /// </summary>
    public interface IImport
    {
        string ImportFile { get; set; }
        string RejectFile { get; set; }
        /// <summary>
        /// True on the first try; false once the user has agreed to import a file again.
        /// </summary>
        void ProcessImport(bool checkAlreadyImported);
    }
}
