/*
 * Declares, under a fixed COM GUID, the DSN names, data folder path, setup call and removal call
 * that a DSN manager exposes.
 */
using System.Runtime.InteropServices;

namespace Sage.Reporting.CRE.ResidentialManagement
{
    [GuidAttribute("941860F6-D9BC-48ea-9A4A-49949E560124")]
    public interface IRMDSNManager
    {
        string CustomDSN{get;}
        string StandardDSN { get; }
        string DictionaryDSN { get; }
        string DataFolderPath { get; }
        void initialize(string strDataFolderPath);
        void RemoveTimberlineDSN();
    }
}
