using Sage.Data.CRE.ResidentialManagement;
using System.Data;
using System.Data.SqlClient;

namespace Sage.Data.CRE.ResidentialManagement
{
    public class DataFolderDAL:DAL
    {
        /// <summary>
        /// Set by getDataFolderSettings. setDataFolderSettings needs that call made first on the
        /// same instance.
        /// </summary>
        SqlDataAdapter daDFS;
        
        public DataFolderDAL(string Server, string Database)
            : base(Server, Database)
        {
        }
        
        /// <summary>
        /// Returns Data Set relating to data folder
        /// </summary>
        public DataSet getDataFolderSettings()
        {
            return getDataTableFromSP(
                StaticStrings.SP_GETDATAFOLDER, 
                StaticStrings.TABLE_TS_OFFICE, 
                out daDFS);
        }
        
        /// <summary>
        /// Updates Data Folder changes to Data Base
        /// </summary>
        public void setDataFolderSettings(DataSet dsDFS)
        {
            // Uses the adapter kept from the last get on this instance.
            setDataTableChanges(dsDFS, StaticStrings.TABLE_TS_OFFICE, daDFS);
        }
        
    }
}
