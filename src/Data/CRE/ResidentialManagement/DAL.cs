/*
 * Wraps SQL Server access for the residential management program in two layers. The static methods
 * take a server name, login and password, open their own SMO ServerConnection or SqlConnection,
 * and then list instances, list databases, read file paths, detach databases or read the server
 * version. Most of them disconnect before returning. The instance methods instead use one
 * connection string built in the constructor and work as a pair. getDataTableFromSP fills a
 * DataSet and hands back its adapter through an out parameter, and setDataTableChanges later
 * writes the DataSet's edits through that same adapter. Callers must therefore fill first and keep
 * the adapter for the later update.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Specialized;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;


namespace Sage.Data.CRE.ResidentialManagement
{
    public class DAL
    {
        /// <summary>
        /// Timeout in seconds (3600 is one hour), set on the select command and on any update,
        /// insert or delete command present on the adapter.
        /// </summary>
        private const int iDBTimeOut = 3600;
        /// <summary>
        /// Assigned only in the constructor; each instance method opens a new SqlConnection from
        /// it.
        /// </summary>
        private string strDBConnectionString;               

        /// <summary>
        /// Normal constructor
        /// </summary>
        public DAL(string Server, string Database)
        {
            StringBuilder sb = new StringBuilder();
            // The login is fixed to User ID RMS with integrated security off, and no password is
            // put in the string.
            sb.AppendFormat("Server={0};Integrated Security=false;User ID=RMS;Initial Catalog={1};Application Name=Residential Management",
                Server, Database);             
            strDBConnectionString = sb.ToString();                           
        }

        /// <summary>
        /// Static function, gets the SQL Server 2005 instances on the network
        /// </summary>
        public static string[] GetSQL2005ServerInstances()
        {
            StringBuilder sbServerList = new StringBuilder();
            DataTable Table = SmoApplication.EnumAvailableSqlServers();

            foreach (System.Data.DataRow dr in Table.Rows)
            {
                // Keeps rows whose Version text contains "9.00" anywhere, so "9.00.1399" passes
                // and "8.00.194" does not.
                if (dr["Version"].ToString().IndexOf("9.00") >= 0)
                {
                    sbServerList.Append(dr["Name"] + ";");
                }
            }
            Console.WriteLine(sbServerList.ToString());
            // Every kept name is followed by ';', so the split always ends with an empty entry:
            // "A;B;" gives ["A","B",""], and no match gives [""].
            return sbServerList.ToString().Split(new char[] { ';' });
        }

        /// <summary>
        /// Returns the RMS database on passed server for which user passed has appropiate permissions
        /// </summary>
        public static string[] GetRMSDatabasesOnServer(string strServer, string strLogin, string strPassword)
        {
            ServerConnection ServerConnect = new ServerConnection(strServer, strLogin, strPassword);
            Microsoft.SqlServer.Management.Smo.Server SQLServer = new Microsoft.SqlServer.Management.Smo.Server(ServerConnect);
            StringBuilder sbDatabaseList = new StringBuilder();

            foreach (Database dbase in SQLServer.Databases)
            {
                //Loop throught users in the database, if RMSUser access then add db to list
                foreach (User dbUser in dbase.Users)
                {
                    // Breaking after the first match adds each database at most once, even if the
                    // user loop would match again.
                    if (dbUser.Name == "RMSUser" && dbUser.HasDBAccess == true)
                    {
                        sbDatabaseList.Append(dbase.Name + ";");
                        break;
                    }
                }                
            }

            SQLServer.ConnectionContext.Disconnect();
            string strDatabases = sbDatabaseList.ToString();
            // With nothing found there is no ';' to strip, so the method returns an empty array
            // instead of reaching Remove with a LastIndexOf result of -1.
            if (strDatabases.Length == 0)
            {
                return new string[0];
            }
            // Cutting at the last ';' drops the trailing separator, so "Db1;Db2;" becomes
            // ["Db1","Db2"] with no empty entry.
            return strDatabases.Remove(strDatabases.LastIndexOf(';')).Split(new char[] { ';' });

        }

        /// <summary>
        /// Returns the primary database MDF file location for passed server and database names
        /// </summary>
        public static string GetPrimaryMDFFileLocation(
            string strServer, string strDBName, string strLogin, string strPassword)
        {
            ServerConnection srcConnect = new ServerConnection(strServer, strLogin, strPassword);            
            Microsoft.SqlServer.Management.Smo.Server SQLServer = new Microsoft.SqlServer.Management.Smo.Server(srcConnect);            
            // The first file of the first filegroup is taken as the primary data file.
            string strPrimaryMDFFile = SQLServer.Databases[strDBName].FileGroups[0].Files[0].FileName;
            SQLServer.ConnectionContext.Disconnect();
            return strPrimaryMDFFile;
        }

        /// <summary>
        /// Returns the primary database LOG file location for passed server and database names
        /// </summary>
        public static string GetLogFileLocation(string strServer, string strDBName, string strLogin, string strPassword)
        {
            ServerConnection srcConnect = new ServerConnection(strServer, strLogin, strPassword);
            Microsoft.SqlServer.Management.Smo.Server SQLServer = new Microsoft.SqlServer.Management.Smo.Server(srcConnect);
            // Only the first log file is read, even if the database has more than one.
            string strLogFile = SQLServer.Databases[strDBName].LogFiles[0].FileName;
            SQLServer.ConnectionContext.Disconnect();                       
            return strLogFile;
        }

        /// <summary>
        /// Detatches passed databases on server, retrusn a collection of detatched database
        /// </summary>
        public static StringCollection DetatchDatabases(
            string strServer, string[] straDatabaseNames, string strLogin, string strPassword)
        {
            StringCollection strDetatchedDatabases = new StringCollection();
            string strSQL = "sp_detach_db";
            string strConnectStr = "Server={0};Database={1};Uid={2};Pwd={3};";

            // Open a connection to the server and master database
            SqlConnection cnnMaster = new SqlConnection(string.Format(strConnectStr, strServer, "master",
                strLogin, strPassword));
            // One connection to master serves every detach in the loop and is closed after the
            // last one.
            cnnMaster.Open();

            for (int i = 0; i < straDatabaseNames.Length; i++)
            {
                // A failed detach is swallowed so the remaining names are still tried. The
                // returned collection holds only the successes, so input [A,B] with B failing
                // returns [A].
                try
                {
                    SqlCommand cmdDetatch = new SqlCommand(strSQL, cnnMaster);
                    cmdDetatch.CommandType = CommandType.StoredProcedure;
                    cmdDetatch.Parameters.AddWithValue("@dbname", straDatabaseNames[i]);
                    cmdDetatch.ExecuteNonQuery();
                    strDetatchedDatabases.Add(straDatabaseNames[i]);
                }
                catch (Exception ex)
                { }            
            }
            cnnMaster.Close();
            return strDetatchedDatabases;
        }
        
        /// <summary>
        /// Returns the database version of the database to which the provided connection details
        /// connect. 
        /// </summary>
        public static int DatabaseMajorVersion(string strServer, string strLogin, string strPassword)
        {
            ServerConnection srcConnect = new ServerConnection(strServer, strLogin, strPassword);
            Microsoft.SqlServer.Management.Smo.Server SQLServer = new Microsoft.SqlServer.Management.Smo.Server(srcConnect);            
            // Returns only the major part of the version, for example 9 for version 9.00.x.
            int iMajorVersion = SQLServer.Information.Version.Major;                        
            SQLServer.ConnectionContext.Disconnect();
            return iMajorVersion;
        }
        
        /// <summary>
        /// Returns true if a valid connection can be made to the database identified unsing the passed
        /// connection details
        /// </summary>
        public static bool TestConnection(string strServer, string strLogin, string strPassword)
        {
            try
            {
                ServerConnection srcConnect = new ServerConnection(strServer, strLogin, strPassword);
                Microsoft.SqlServer.Management.Smo.Server SQLServer = new Microsoft.SqlServer.Management.Smo.Server(srcConnect);
                // Reading the version makes SMO actually reach the server; any exception here or
                // while building the connection returns false.
                string str = SQLServer.Information.Version.ToString();                
                SQLServer.ConnectionContext.Disconnect();
                return true;
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// Uses a Stored Proc To get a dataTable without any restrictions on editability
        /// </summary>
        protected DataSet getDataTableFromSP(string StoredProc, string TableName, out SqlDataAdapter da)
        {
            DataSet ds;
            SqlConnection cDBConnection1 = new SqlConnection(this.strDBConnectionString);

            // The adapter is built on a connection that is closed again after Fill, so the adapter
            // outlives the connection it was created with.
            da = new SqlDataAdapter(StoredProc, cDBConnection1);
            da.SelectCommand.CommandType = CommandType.StoredProcedure;
            da.SelectCommand.CommandTimeout = iDBTimeOut;

            // The command builder ties itself to the adapter so that insert, update and delete
            // statements can be derived from the select. The bracket quote characters wrap table
            // and column names.
            SqlCommandBuilder daCommand = new SqlCommandBuilder(da);
            daCommand.QuotePrefix = "[";
            daCommand.QuoteSuffix = "]";

            cDBConnection1.Open();
            try
            {
                ds = new DataSet();
                // Rows land in a table named TableName, and setDataTableChanges must later be
                // given the same name to find them.
                da.Fill(ds, TableName);
            }
            finally
            {
                // The connection is closed even when Fill throws.
                cDBConnection1.Close();
            }

            return ds;
        }

        /// <summary>
        /// This function is used to Update Table Changes
        /// </summary>
        protected void setDataTableChanges(DataSet ds, string dtName, SqlDataAdapter da)
        {
            SqlConnection cDBConnection = new SqlConnection(strDBConnectionString);
            cDBConnection.Open();

            // Only commands already set on the adapter get the new connection and timeout; any
            // command that is null is skipped.
            if (da.UpdateCommand != null)
            {
                da.UpdateCommand.CommandTimeout = iDBTimeOut;
                da.UpdateCommand.Connection = cDBConnection;
            }
            if (da.InsertCommand != null)
            {
                da.InsertCommand.CommandTimeout = iDBTimeOut;
                da.InsertCommand.Connection = cDBConnection;
            }
            if (da.DeleteCommand != null)
            {
                da.DeleteCommand.CommandTimeout = iDBTimeOut;
                da.DeleteCommand.Connection = cDBConnection;
            }

            try
            {
                // Update sends the added, changed and deleted rows of table dtName. The finally
                // block then closes the connection whether or not Update succeeds.
                da.Update(ds, dtName);
            }
            finally
            {
                cDBConnection.Close();
            }
        }
    }
}
