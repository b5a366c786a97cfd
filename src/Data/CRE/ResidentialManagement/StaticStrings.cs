namespace Sage.Data.CRE.ResidentialManagement
{
    public class StaticStrings
    {
        public const string CONNECT_STRING = "Server={0};Integrated Security=false;User ID=RMS;Initial Catalog={1};Application Name=Residential Management";
        public const string SP_GETDATAFOLDER = "sp_GetDataFolder";//Store Procedure to select data folder
        /// <summary>
        /// Names the filled table and the table that setDataFolderSettings writes back.
        /// </summary>
        public const string TABLE_TS_OFFICE = "tblTS_Office";//The table being referred to
        public const string COLUMN_DATAFOLDER = "DataFolder";//The office row's data folder, as DataFolderSchema.sql creates it

    }

}
