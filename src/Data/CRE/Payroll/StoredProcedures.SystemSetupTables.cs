/*
 * Reads payroll and job setup tables and hands each result back to the caller as a DataSet. Every
 * public static method follows the same pattern. It rejects a null IDataBridge, builds empty
 * column, parameter, select and alias collections, and makes one ExecuteScan call with no update
 * lock. If a table comes back, it is wrapped in a new DataSet and its row count is reported
 * through recordsaffected. Most methods take the table name as a string argument that travels in a
 * parameter Hashtable, while the three job and tax readers use fixed table names. No fields are
 * shared, so calls are independent and can run in any order.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using Sage.LiveCode.CodeSpace;

namespace Sage.Data.CRE.Payroll
{
    public partial class StoredProcedures
    {
#region spGetCompanyInformation
   //      -- =============================================
   //      -- Create date: Sept 13, 2005.
   //      -- Description:	The procedure is used to retrieve a record from CTL_TS_COMPANY_INFORMATION
   //      -- Parameters:	IN: @CTL_COMP_INFO = table name for CTL_TS_COMPANY_INFORMATION adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetCompanyInformation(@CTL_COMP_INFO String)
        AS 
            SELECT * 
            FROM @CTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>
   */
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>"}, tablenames: new string[] { "__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCompanyInformation [!String:CTL_COMP_INFO:Default:@CTL_COMP_INFO]")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetCompanyInformation(@CTL_COMP_INFO String) AS SELECT * FROM @CTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
        public static DataSet spGetCompanyInformation(String __paramCTL_COMP_INFO, IDataBridge dbconnection, out int recordsaffected)
        {
            // The connection is checked before anything is allocated, so a null bridge fails fast
            // with StoredProcedureException and recordsaffected is never assigned on that path.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            // The DataSet starts with no tables. If the scan below yields null, it is returned
            // empty, so callers must test Tables.Count before reading Tables[0].
            DataSet ResultSet = new DataSet();
			// The column list is left empty here, matching the SELECT * in the attributes. Listing
			// names in it would narrow the scan to those columns, as the job readers further down
			// do.
			StringCollection projectedcolumns = new StringCollection();
			// The caller's string is the value, not a literal table. The key is the same text
			// passed as tablename to ExecuteScan below, so renaming one without the other breaks
			// the link between them.
			Hashtable ht__paramCTL_COMP_INFO = new Hashtable();
			ht__paramCTL_COMP_INFO.Add("__paramCTL_COMP_INFO", __paramCTL_COMP_INFO);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			// Zero is the reported count whenever ExecuteScan returns null, so a missing table and
			// an empty table both read as zero here.
			recordsaffected = 0;
            DataTable cTL_TS_COMPANY_INFORMATION = null;
			// The where clause is empty, so every row of the named table is requested.
			// LockAction.NONE asks for no update lock on the scanned rows.
			cTL_TS_COMPANY_INFORMATION = dbconnection.ExecuteScan(tablename: "__paramCTL_COMP_INFO", whereclause: "", parameters: ht__paramCTL_COMP_INFO, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(cTL_TS_COMPANY_INFORMATION != null)
			{
				// DataTableCollection.Add throws if the table already belongs to another DataSet,
				// so the returned table must be free-standing for this step to succeed.
				ResultSet.Tables.Add(cTL_TS_COMPANY_INFORMATION);
				// An empty sort string leaves the default view unsorted, so bound consumers see
				// rows in the order ExecuteScan produced them.
				ResultSet.Tables[0].DefaultView.Sort = "";
				// Rows.Count is read after the table is attached, so a table with 12 rows sets
				// recordsaffected to 12 and a table with none sets it to 0.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetCompanyInformation
#region spGetJobRecords
   //      -- =============================================
   //      -- Create date: 7-18-2011
   //      -- Description:	The procedure is used to retrieve job records with both certified and noncertified job.
   /*
        CREATE PROCEDURE spGetJobRecords()
        AS 
            SELECT JOB, JDESC, JCITY, JSTATE, JCERT
            FROM JCM_MASTER_JOB
   */
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"JOB", "JDESC", "JCITY", "JSTATE", "JCERT"}, columnnames: new string[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT"}, tablealiases: new string[] { "JCM_MASTER_JOB"}, tablenames: new string[] { "JCM_MASTER_JOB"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetJobRecords() AS SELECT JOB, JDESC, JCITY, JSTATE, JCERT FROM JCM_MASTER_JOB")]
        [StoredProcedureTableNameAttribute(tablename: "JCM_MASTER_JOB")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetJobRecords ")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"JOB", "JDESC", "JCITY", "JSTATE", "JCERT"})]
        public static DataSet spGetJobRecords(IDataBridge dbconnection, out int recordsaffected)
        {
            // This reader has no table-name argument, so besides the out count the bridge is its
            // only input.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			// Unlike the SELECT * readers, this list is filled, so only the five named columns are
			// requested from JCM_MASTER_JOB.
			StringCollection projectedcolumns = new StringCollection();
			// The order of these Add calls mirrors the column order in the attribute arrays above,
			// so keep the two in step if a column is added or removed.
			projectedcolumns.Add("JOB");
			projectedcolumns.Add("JDESC");
			projectedcolumns.Add("JCITY");
			projectedcolumns.Add("JSTATE");
			projectedcolumns.Add("JCERT");
			// No parameters exist, but an empty Hashtable is still passed rather than null, the
			// same as in the other no-argument reader below.
			Hashtable ht_ = new Hashtable();
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable jCM_MASTER_JOB = null;
			// The table name here is a literal rather than a parameter key, and the where clause
			// is empty, so both certified and uncertified jobs are returned.
			jCM_MASTER_JOB = dbconnection.ExecuteScan(tablename: "JCM_MASTER_JOB", whereclause: "", parameters: ht_, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(jCM_MASTER_JOB != null)
			{
				ResultSet.Tables.Add(jCM_MASTER_JOB);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// With, say, 5 job rows of which 2 have JCERT = 1, this method reports 5 while
				// spGetCertifiedJobRecords reports 2 for the same data.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetJobRecords
#region spGetCertifiedJobRecords
   //      -- =============================================
   //      -- Create date: 7-18-2011
   //      -- Description:	The procedure is used to retrieve a job certified records.
   /*
        CREATE PROCEDURE spGetCertifiedJobRecords()
        AS 
            SELECT JOB, JDESC, JCITY, JSTATE, JCERT
            FROM JCM_MASTER_JOB
            WHERE JCERT = 1
   */
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetCertifiedJobRecords() AS SELECT JOB, JDESC, JCITY, JSTATE, JCERT FROM JCM_MASTER_JOB WHERE JCERT = 1")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"JOB", "JDESC", "JCITY", "JSTATE", "JCERT"})]
        [StoredProcedureTableNameAttribute(tablename: "JCM_MASTER_JOB")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCertifiedJobRecords ")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"JOB", "JDESC", "JCITY", "JSTATE", "JCERT"}, columnnames: new string[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT"}, tablealiases: new string[] { "JCM_MASTER_JOB"}, tablenames: new string[] { "JCM_MASTER_JOB"})]
        public static DataSet spGetCertifiedJobRecords(IDataBridge dbconnection, out int recordsaffected)
        {
            // The same null-connection guard as the other readers. The exception is thrown before
            // the filter string below is ever used.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			// The projection repeats the five columns of spGetJobRecords, so both methods return
			// tables of the same shape and differ only in which rows pass.
			StringCollection projectedcolumns = new StringCollection();
			projectedcolumns.Add("JOB");
			projectedcolumns.Add("JDESC");
			projectedcolumns.Add("JCITY");
			projectedcolumns.Add("JSTATE");
			projectedcolumns.Add("JCERT");
			Hashtable ht_ = new Hashtable();
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable jCM_MASTER_JOB = null;
			// The only change from spGetJobRecords is this where clause. The padding spaces around
			// JCERT = 1 are part of the literal, and rows failing the test are dropped by the
			// scan, not afterwards.
			jCM_MASTER_JOB = dbconnection.ExecuteScan(tablename: "JCM_MASTER_JOB", whereclause: " JCERT = 1 ", parameters: ht_, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(jCM_MASTER_JOB != null)
			{
				ResultSet.Tables.Add(jCM_MASTER_JOB);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count reflects only the rows that passed the JCERT = 1 filter.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetCertifiedJobRecords
#region spGetCertifiedClassRecords
   //      -- =============================================
   //      -- Create date: Sept 13, 2005.
   //      -- Modified:	09/25/2007 - shrunk queried fields down to those
   //      --								  needed for Tax Reporting
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_CERTIFIED_CLASS
   //      -- Parameters:	IN: @PRS_CertClassTableName = table name for PRS_SYSTEM_CERTIFIED_CLASS adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetCertifiedClassRecords(@PRS_CertClassTableName String)
        AS 
            SELECT CCID, CCDESC 
            FROM @PRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>
   */
        [StoredProcedureColumnsAttribute(columns: new string[] {"CCID", "CCDESC"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCertifiedClassRecords [!String:PRS_CertClassTableName:Default:@PRS_CertClassTableName]")]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetCertifiedClassRecords(@PRS_CertClassTableName String) AS SELECT CCID, CCDESC FROM @PRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"CCID", "CCDESC"}, columnnames: new string[] { "CCID", "CCDESC"}, tablealiases: new string[] { "__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>"}, tablenames: new string[] { "__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>"})]
        public static DataSet spGetCertifiedClassRecords(String __paramPRS_CertClassTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // A null bridge throws even when the table-name argument is valid, since the
            // connection is checked first.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			// This projection holds only CCID and CCDESC, so the returned table carries just those
			// two columns and any others in the class table are left out.
			StringCollection projectedcolumns = new StringCollection();
			projectedcolumns.Add("CCID");
			projectedcolumns.Add("CCDESC");
			Hashtable ht__paramPRS_CertClassTableName = new Hashtable();
			// Hashtable.Add accepts a null value, so a null table-name argument is stored as-is.
			// What the scan then does with it depends on the bridge.
			ht__paramPRS_CertClassTableName.Add("__paramPRS_CertClassTableName", __paramPRS_CertClassTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_CERTIFIED_CLASS = null;
			// The two-column projection is applied at scan time, so the DataTable that comes back
			// already has its narrowed shape.
			pRS_SYSTEM_CERTIFIED_CLASS = dbconnection.ExecuteScan(tablename: "__paramPRS_CertClassTableName", whereclause: "", parameters: ht__paramPRS_CertClassTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_CERTIFIED_CLASS != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_CERTIFIED_CLASS);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count here is the number of class rows, not the number of columns projected.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetCertifiedClassRecords
#region spGetSystemW2SetupTable
   //      -- =============================================
   //      -- Create date: Sept 14, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_W_2_FORM
   //      -- Parameters:	IN: @PRS_W2SetupTableName = table name for PRS_SYSTEM_W_2_FORM adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetSystemW2SetupTable(@PRS_W2SetupTableName String)
        AS 
            SELECT * 
            FROM @PRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>
   */
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemW2SetupTable(@PRS_W2SetupTableName String) AS SELECT * FROM @PRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>"}, tablenames: new string[] { "__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>"})]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemW2SetupTable [!String:PRS_W2SetupTableName:Default:@PRS_W2SetupTableName]")]
        public static DataSet spGetSystemW2SetupTable(String __paramPRS_W2SetupTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The W-2 reader has the same guard and layout as spGetCompanyInformation. Only the
            // parameter key and local names differ.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			// A single entry is placed in the parameter table, keyed by the same name later given
			// as tablename.
			Hashtable ht__paramPRS_W2SetupTableName = new Hashtable();
			ht__paramPRS_W2SetupTableName.Add("__paramPRS_W2SetupTableName", __paramPRS_W2SetupTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_W_2_FORM = null;
			// With an empty projection and an empty where clause, every column of every row in the
			// named table is requested.
			pRS_SYSTEM_W_2_FORM = dbconnection.ExecuteScan(tablename: "__paramPRS_W2SetupTableName", whereclause: "", parameters: ht__paramPRS_W2SetupTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_W_2_FORM != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_W_2_FORM);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count is read from Tables[0] rather than the local, which refers to the same
				// table because it was just added to the empty DataSet.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemW2SetupTable
#region spGetSystemT4SetupTable
   //      -- =============================================
   //      -- Create date: Sept 14, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_T4_FORMS
   //      -- Parameters:	IN: @PRS_T4SetupTableName = table name for PRS_SYSTEM_T4_FORMS adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetSystemT4SetupTable(@PRS_T4SetupTableName String)
        AS 
            SELECT * 
            FROM @PRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>
   */
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemT4SetupTable [!String:PRS_T4SetupTableName:Default:@PRS_T4SetupTableName]")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>"}, tablenames: new string[] { "__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemT4SetupTable(@PRS_T4SetupTableName String) AS SELECT * FROM @PRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>")]
        public static DataSet spGetSystemT4SetupTable(String __paramPRS_T4SetupTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The T4 reader is structured the same as the W-2 reader above. Edits made to one
            // usually need repeating in the other.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_T4SetupTableName = new Hashtable();
			// The argument supplies the table name used for this call, so the same method can read
			// differently named copies of the T4 setup table.
			ht__paramPRS_T4SetupTableName.Add("__paramPRS_T4SetupTableName", __paramPRS_T4SetupTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_T4_FORMS = null;
			// Passing tablename as the parameter key rather than a fixed name is what lets the
			// caller choose the table.
			pRS_SYSTEM_T4_FORMS = dbconnection.ExecuteScan(tablename: "__paramPRS_T4SetupTableName", whereclause: "", parameters: ht__paramPRS_T4SetupTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_T4_FORMS != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_T4_FORMS);
				ResultSet.Tables[0].DefaultView.Sort = "";
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            // The DataSet is a new instance on every call, so nothing from a previous call leaks
            // into it.
            return ResultSet;
        }
#endregion //spGetSystemT4SetupTable
#region spGetSystemTaxTable
   //      -- =============================================
   //      -- Create date: Aug. 22, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRX_TAX_TAX
   //      -- Parameters:	IN: No parameters
   /*
        CREATE PROCEDURE spGetSystemTaxTable()
        AS 
            SELECT * 
            FROM PRX_TAX_TAX
   */
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemTaxTable() AS SELECT * FROM PRX_TAX_TAX")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureTableNameAttribute(tablename: "PRX_TAX_TAX")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemTaxTable ")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "PRX_TAX_TAX"}, tablenames: new string[] { "PRX_TAX_TAX"})]
        public static DataSet spGetSystemTaxTable(IDataBridge dbconnection, out int recordsaffected)
        {
            // One of three readers with no table-name parameter. Its only failure path before the
            // scan is a null bridge.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			// The empty Hashtable stands for the lack of parameters. The method never adds to it.
			Hashtable ht_ = new Hashtable();
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRX_TAX_TAX = null;
			// PRX_TAX_TAX is fixed in code, so unlike the company-table readers, the caller cannot
			// redirect this scan to another table.
			pRX_TAX_TAX = dbconnection.ExecuteScan(tablename: "PRX_TAX_TAX", whereclause: "", parameters: ht_, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRX_TAX_TAX != null)
			{
				ResultSet.Tables.Add(pRX_TAX_TAX);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// A tax table with no rows still yields one attached table and a count of 0, which
				// differs from the null-result case where no table is attached at all.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemTaxTable
#region spGetMasterTaxTable
   //      -- =============================================
   //      -- Create date: Sept 14, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRM_MASTER_COMPANY_TAX_RATE
   //      -- Parameters:	IN: @PRM_Company_Tax_Rate = table name for PRM_MASTER_COMPANY_TAX_RATE 
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetMasterTaxTable(@PRM_Company_Tax_Rate String)
        AS 
            SELECT * 
            FROM @PRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>
   */
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetMasterTaxTable [!String:PRM_Company_Tax_Rate:Default:@PRM_Company_Tax_Rate]")]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>"}, tablenames: new string[] { "__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetMasterTaxTable(@PRM_Company_Tax_Rate String) AS SELECT * FROM @PRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        public static DataSet spGetMasterTaxTable(String __paramPRM_Company_Tax_Rate, IDataBridge dbconnection, out int recordsaffected)
        {
            // The guard comes before the parameter table is built, so no work is done for a bad
            // connection.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRM_Company_Tax_Rate = new Hashtable();
			// The parameter key is built from the argument name with the same double-underscore
			// prefix used throughout, and it must equal the tablename text passed below.
			ht__paramPRM_Company_Tax_Rate.Add("__paramPRM_Company_Tax_Rate", __paramPRM_Company_Tax_Rate);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRM_MASTER_COMPANY_TAX_RATE = null;
			// No where clause is given, so every rate row in the named table is returned.
			pRM_MASTER_COMPANY_TAX_RATE = dbconnection.ExecuteScan(tablename: "__paramPRM_Company_Tax_Rate", whereclause: "", parameters: ht__paramPRM_Company_Tax_Rate, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRM_MASTER_COMPANY_TAX_RATE != null)
			{
				ResultSet.Tables.Add(pRM_MASTER_COMPANY_TAX_RATE);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count is the full row total of the rate table named by the caller.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetMasterTaxTable
#region spGetSystemDeductionTable
   //      -- =============================================
   //      -- Create date: Aug. 22, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_DEDUCTION
   //      -- Parameters:	IN: @PRS_DeductionTableName = table name for PRS_SYSTEM_DEDUCTION adds
   //      --					in the prefix for a two digit CO_No.
   /*
       CREATE PROCEDURE spGetSystemDeductionTable(@PRS_DeductionTableName String)
        AS 
            SELECT * 
            FROM @PRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>
   */
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemDeductionTable(@PRS_DeductionTableName String) AS SELECT * FROM @PRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemDeductionTable [!String:PRS_DeductionTableName:Default:@PRS_DeductionTableName]")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>"}, tablenames: new string[] { "__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>"})]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>")]
        public static DataSet spGetSystemDeductionTable(String __paramPRS_DeductionTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // A null connection throws before the deduction table name is read.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_DeductionTableName = new Hashtable();
			// Only the table name is parameterised. There are no filter values, because the where
			// clause passed below is empty.
			ht__paramPRS_DeductionTableName.Add("__paramPRS_DeductionTableName", __paramPRS_DeductionTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_DEDUCTION = null;
			// The scan pulls every deduction row with every column, since both the projection and
			// the where clause are empty.
			pRS_SYSTEM_DEDUCTION = dbconnection.ExecuteScan(tablename: "__paramPRS_DeductionTableName", whereclause: "", parameters: ht__paramPRS_DeductionTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_DEDUCTION != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_DEDUCTION);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// On a null scan result this line is skipped and recordsaffected stays at the 0
				// assigned above.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemDeductionTable
#region spGetSystemFringeTable
   //      -- =============================================
   //      -- Create date: Aug. 22, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_FRINGE
   //      -- Parameters:	IN: @PRS_FringeTableName = table name for PRS_SYSTEM_FRINGE adds
   //      --					in the prefix for a two digit CO_No.
   /*
       CREATE PROCEDURE spGetSystemFringeTable(@PRS_FringeTableName String)
        AS 
            SELECT * 
            FROM @PRS_FringeTableName<PRS_SYSTEM_FRINGE> 
   */
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>"}, tablenames: new string[] { "__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemFringeTable [!String:PRS_FringeTableName:Default:@PRS_FringeTableName]")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemFringeTable(@PRS_FringeTableName String) AS SELECT * FROM @PRS_FringeTableName<PRS_SYSTEM_FRINGE>")]
        public static DataSet spGetSystemFringeTable(String __paramPRS_FringeTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The same guard as the deduction reader. Apart from the names, the two bodies are
            // identical.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_FringeTableName = new Hashtable();
			// A fresh Hashtable per call means concurrent calls with different fringe table names
			// do not share parameter state.
			ht__paramPRS_FringeTableName.Add("__paramPRS_FringeTableName", __paramPRS_FringeTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_FRINGE = null;
			// The selectstatements and columnalias tables are passed empty, so no extra select
			// text or column renaming is supplied by this method.
			pRS_SYSTEM_FRINGE = dbconnection.ExecuteScan(tablename: "__paramPRS_FringeTableName", whereclause: "", parameters: ht__paramPRS_FringeTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_FRINGE != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_FRINGE);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count is the fringe rows returned by the unfiltered scan.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemFringeTable
#region spGetSystemUnionItemTable
   //      -- =============================================
   //      -- Create date: Sep. 6, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_UNION_ITEM
   //      -- Parameters:	IN: @PRS_UnionItemTableName = table name for PRS_SYSTEM_UNION_ITEM adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetSystemUnionItemTable(@PRS_UnionItemTableName String)
        AS 
            SELECT * 
            FROM @PRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>
   */
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>"}, tablenames: new string[] { "__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemUnionItemTable(@PRS_UnionItemTableName String) AS SELECT * FROM @PRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>")]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemUnionItemTable [!String:PRS_UnionItemTableName:Default:@PRS_UnionItemTableName]")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        public static DataSet spGetSystemUnionItemTable(String __paramPRS_UnionItemTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The union-item reader has the same null-bridge rule, and the exception message is
            // the same text used by every method here.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_UnionItemTableName = new Hashtable();
			// The argument is stored under its parameter key, and ExecuteScan receives that key as
			// its tablename.
			ht__paramPRS_UnionItemTableName.Add("__paramPRS_UnionItemTableName", __paramPRS_UnionItemTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_UNION_ITEM = null;
			// An unfiltered, unlocked scan of the caller-named union-item table.
			pRS_SYSTEM_UNION_ITEM = dbconnection.ExecuteScan(tablename: "__paramPRS_UnionItemTableName", whereclause: "", parameters: ht__paramPRS_UnionItemTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_UNION_ITEM != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_UNION_ITEM);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// Rows are counted after the table is wrapped, so the value equals
				// Tables[0].Rows.Count at return time.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemUnionItemTable
#region spGetAllSystemPays
   //      -- =============================================
   //      -- Create date: May. 12, 2006.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_PAY
   //      -- Parameters:	IN: @PRS_SystemPayTableName = table name for PRS_SYSTEM_PAY adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetAllSystemPays(@PRS_SystemPayTableName String)
        AS 
            SELECT * 
            FROM @PRS_SystemPayTableName<PRS_SYSTEM_PAY>
   */
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetAllSystemPays(@PRS_SystemPayTableName String) AS SELECT * FROM @PRS_SystemPayTableName<PRS_SYSTEM_PAY>")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAllSystemPays [!String:PRS_SystemPayTableName:Default:@PRS_SystemPayTableName]")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>"}, tablenames: new string[] { "__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>"})]
        public static DataSet spGetAllSystemPays(String __paramPRS_SystemPayTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // This reader and spGetSystemPayTable below target the same kind of pay table but
            // differ in filtering.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_SystemPayTableName = new Hashtable();
			// The parameter key differs in spelling from the one in spGetSystemPayTable, though
			// both hold a pay table name chosen by the caller.
			ht__paramPRS_SystemPayTableName.Add("__paramPRS_SystemPayTableName", __paramPRS_SystemPayTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_PAY = null;
			// No where clause is used, so every pay row is returned whatever its PTYPE value.
			pRS_SYSTEM_PAY = dbconnection.ExecuteScan(tablename: "__paramPRS_SystemPayTableName", whereclause: "", parameters: ht__paramPRS_SystemPayTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_PAY != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_PAY);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// With, say, 10 pay rows of which 4 have PTYPE = 3, this method reports 10 while
				// spGetSystemPayTable reports 4 for the same table.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetAllSystemPays
#region spGetSystemPayTable
   //      -- =============================================
   //      -- Create date: Sep. 6, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_PAY
   //      -- Parameters:	IN: @PRS_PayTableName = table name for PRS_SYSTEM_PAY adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetSystemPayTable(@PRS_PayTableName String)
        AS 
            SELECT * 
            FROM @PRS_PayTableName<PRS_SYSTEM_PAY>
            WHERE PTYPE = 3
   */
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemPayTable [!String:PRS_PayTableName:Default:@PRS_PayTableName]")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_PayTableName<PRS_SYSTEM_PAY>"}, tablenames: new string[] { "__paramPRS_PayTableName<PRS_SYSTEM_PAY>"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetSystemPayTable(@PRS_PayTableName String) AS SELECT * FROM @PRS_PayTableName<PRS_SYSTEM_PAY> WHERE PTYPE = 3")]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_PayTableName<PRS_SYSTEM_PAY>")]
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        public static DataSet spGetSystemPayTable(String __paramPRS_PayTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // A null bridge throws here as in the other readers, before the PTYPE filter is
            // applied.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_PayTableName = new Hashtable();
			// The caller still chooses the table. Only the row filter is fixed in code.
			ht__paramPRS_PayTableName.Add("__paramPRS_PayTableName", __paramPRS_PayTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_PAY = null;
			// This where clause is the sole difference from spGetAllSystemPays. The filter value
			// is a literal in the string, not a parameter entry.
			pRS_SYSTEM_PAY = dbconnection.ExecuteScan(tablename: "__paramPRS_PayTableName", whereclause: " PTYPE = 3 ", parameters: ht__paramPRS_PayTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_PAY != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_PAY);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count covers only the rows that matched PTYPE = 3.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetSystemPayTable
#region spGetPayGroupTable
   //      -- =============================================
   //      -- Create date: Sept 13, 2005.
   //      -- Description:	The procedure is used to retrieve a record from PRS_SYSTEM_PAY_GROUP
   //      -- Parameters:	IN: @PRS_PayGroupTableName = table name for PRS_SYSTEM_PAY_GROUP adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetPayGroupTable(@PRS_PayGroupTableName String)
        AS 
            SELECT * 
            FROM @PRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>
   */
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>"}, tablenames: new string[] { "__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetPayGroupTable(@PRS_PayGroupTableName String) AS SELECT * FROM @PRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>")]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetPayGroupTable [!String:PRS_PayGroupTableName:Default:@PRS_PayGroupTableName]")]
        public static DataSet spGetPayGroupTable(String __paramPRS_PayGroupTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The pay-group reader has the same guard and layout as the other caller-named table
            // readers.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_PayGroupTableName = new Hashtable();
			// The key and the tablename argument below must stay identical for the caller-chosen
			// table name to be used.
			ht__paramPRS_PayGroupTableName.Add("__paramPRS_PayGroupTableName", __paramPRS_PayGroupTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_PAY_GROUP = null;
			// Every row and column of the named pay-group table is requested, with no update lock.
			pRS_SYSTEM_PAY_GROUP = dbconnection.ExecuteScan(tablename: "__paramPRS_PayGroupTableName", whereclause: "", parameters: ht__paramPRS_PayGroupTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_PAY_GROUP != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_PAY_GROUP);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count is the number of pay-group rows returned.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetPayGroupTable
#region spGetROESettingsTable
   //      -- =============================================
   //      -- Create date: Sept 13, 2005.
   //      -- Description:	The procedure is used to retrieve settings from PRS_SYSTEM_ROE_SETTINGS
   //      -- Parameters:	IN: @PRS_ROESettingsTableName = table name for PRS_SYSTEM_ROE_SETTINGS adds
   //      --					in the prefix for a two digit CO_No.
   /*
        CREATE PROCEDURE spGetROESettingsTable(@PRS_ROESettingsTableName String)
        AS 
            SELECT * 
            FROM @PRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>
   */
        [StoredProcedureColumnsAttribute(columns: new string[] {"*"})]
        [StoredProcedureOriginalQueryAttribute(query: "CREATE PROCEDURE spGetROESettingsTable(@PRS_ROESettingsTableName String) AS SELECT * FROM @PRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>")]
        [StoredProcedureTableNameAttribute(tablename: "__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>")]
        [StoredProcedureCallAttribute(call: "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetROESettingsTable [!String:PRS_ROESettingsTableName:Default:@PRS_ROESettingsTableName]")]
        [StoredProcedureAliasInformationAttribute(columnaliases: new string[] {"*"}, columnnames: new string[] { "*"}, tablealiases: new string[] { "__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>"}, tablenames: new string[] { "__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>"})]
        public static DataSet spGetROESettingsTable(String __paramPRS_ROESettingsTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // This is the last reader in the class. It throws on a null connection like all the
            // others.
            if(dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
			}
			
            DataSet ResultSet = new DataSet();
			StringCollection projectedcolumns = new StringCollection();
			Hashtable ht__paramPRS_ROESettingsTableName = new Hashtable();
			// The settings table name supplied by the caller is the only parameter, stored under
			// its prefixed key.
			ht__paramPRS_ROESettingsTableName.Add("__paramPRS_ROESettingsTableName", __paramPRS_ROESettingsTableName);
			Hashtable selectstatements = new Hashtable();
			Hashtable columnalias = new Hashtable();
			recordsaffected = 0;
            DataTable pRS_SYSTEM_ROE_SETTINGS = null;
			// An unfiltered scan of the named settings table, requesting all its columns.
			pRS_SYSTEM_ROE_SETTINGS = dbconnection.ExecuteScan(tablename: "__paramPRS_ROESettingsTableName", whereclause: "", parameters: ht__paramPRS_ROESettingsTableName, projectedcolumns: projectedcolumns, selectstatements: selectstatements, columnalias: columnalias, wantstoupdatewithlock: LockAction.NONE, comment: "");
			if(pRS_SYSTEM_ROE_SETTINGS != null)
			{
				ResultSet.Tables.Add(pRS_SYSTEM_ROE_SETTINGS);
				ResultSet.Tables[0].DefaultView.Sort = "";
				// The count is zero when the settings table is empty or the scan returned null.
				// Callers can tell the two apart only through Tables.Count.
				recordsaffected = ResultSet.Tables[0].Rows.Count;
			}
            return ResultSet;
        }
#endregion //spGetROESettingsTable
    }
}
