/*
 * Provides static query wrappers over payroll tables. Each read method checks the IDataBridge
 * connection and builds a select-column list and a map from parameter names to caller values. It
 * then runs ExecuteScan and returns the resulting DataTable inside a new DataSet, with the row
 * count in recordsaffected. The single write method, spLastPRBatch_UPDATE, instead runs
 * ExecuteNonQuery with an update map and returns a DataTable or null. Attributes on each method
 * carry the procedure's SQL text, its column list, its table name and a call string. Methods share
 * no state and every call builds its own collections, so nothing in this class requires one method
 * to run before another.
 */
namespace Sage.Data.CRE.Payroll {
    
    
    public partial class StoredProcedures {
        
        /// <summary>
        /// Reads the PRX_TAX_TAX rows whose TXID equals the caller's value and returns 25 columns,
        /// TXID through TXCALC, in the order of the query text. Unlike the table-name methods
        /// further down, the table here is fixed and the caller's value is used only in the filter.
        /// The column names appear in the SQL text attribute, both alias arrays, the columns
        /// attribute and the Add calls in the body. Changing the column set means editing all of
        /// these, or they will disagree.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetTaxByTaxID (@taxID System.String) AS SELECT TXID, TXDESC, T" +
            "XLEV, TXTYPE, TXLTYPE, TXTBL, TXEMPLR, TXCOMP, TXDGL, TXDJC, TXDEQ, TXDBL, TXCRAC" +
            "T, TXDRACT, TXPHASE, TXCAT, TXCOST, TXSUPP, TXSUPF, TXPDESC, TXPCT, TXLIM, TXFID," +
            " TXEFF, TXCALC FROM PRX_TAX_TAX WHERE TXID=@taxID")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "TXID",
                "TXDESC",
                "TXLEV",
                "TXTYPE",
                "TXLTYPE",
                "TXTBL",
                "TXEMPLR",
                "TXCOMP",
                "TXDGL",
                "TXDJC",
                "TXDEQ",
                "TXDBL",
                "TXCRACT",
                "TXDRACT",
                "TXPHASE",
                "TXCAT",
                "TXCOST",
                "TXSUPP",
                "TXSUPF",
                "TXPDESC",
                "TXPCT",
                "TXLIM",
                "TXFID",
                "TXEFF",
                "TXCALC"}, new string[] {
                "TXID",
                "TXDESC",
                "TXLEV",
                "TXTYPE",
                "TXLTYPE",
                "TXTBL",
                "TXEMPLR",
                "TXCOMP",
                "TXDGL",
                "TXDJC",
                "TXDEQ",
                "TXDBL",
                "TXCRACT",
                "TXDRACT",
                "TXPHASE",
                "TXCAT",
                "TXCOST",
                "TXSUPP",
                "TXSUPF",
                "TXPDESC",
                "TXPCT",
                "TXLIM",
                "TXFID",
                "TXEFF",
                "TXCALC"}, new string[] {
                "PRX_TAX_TAX"}, new string[] {
                "PRX_TAX_TAX"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "TXID",
                "TXDESC",
                "TXLEV",
                "TXTYPE",
                "TXLTYPE",
                "TXTBL",
                "TXEMPLR",
                "TXCOMP",
                "TXDGL",
                "TXDJC",
                "TXDEQ",
                "TXDBL",
                "TXCRACT",
                "TXDRACT",
                "TXPHASE",
                "TXCAT",
                "TXCOST",
                "TXSUPP",
                "TXSUPF",
                "TXPDESC",
                "TXPCT",
                "TXLIM",
                "TXFID",
                "TXEFF",
                "TXCALC"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("PRX_TAX_TAX")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxByTaxID [!String:taxID:Default:@taxID]")]
        public static global::System.Data.DataSet spGetTaxByTaxID(string __paramtaxID, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            // A null bridge is rejected before any collection is built. Callers therefore see
            // StoredProcedureException with the message "Bad Connection" instead of a
            // NullReferenceException from the ExecuteScan call further down. Nothing in the body
            // catches exceptions, so any failure raised by the bridge itself passes straight to
            // the caller.
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            // The DataSet is created up front, so the method never returns null. When the scan
            // yields no table, the caller gets an empty DataSet and must check Tables.Count before
            // reading Tables[0].
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            // The names added here mirror the SELECT list in the query attribute, in the same
            // order. StringCollection keeps insertion order and accepts repeats, so a name added
            // twice would be passed on twice.
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("TXID");
            __spselectcolumns.Add("TXDESC");
            __spselectcolumns.Add("TXLEV");
            __spselectcolumns.Add("TXTYPE");
            __spselectcolumns.Add("TXLTYPE");
            __spselectcolumns.Add("TXTBL");
            __spselectcolumns.Add("TXEMPLR");
            __spselectcolumns.Add("TXCOMP");
            __spselectcolumns.Add("TXDGL");
            __spselectcolumns.Add("TXDJC");
            __spselectcolumns.Add("TXDEQ");
            __spselectcolumns.Add("TXDBL");
            __spselectcolumns.Add("TXCRACT");
            __spselectcolumns.Add("TXDRACT");
            __spselectcolumns.Add("TXPHASE");
            __spselectcolumns.Add("TXCAT");
            __spselectcolumns.Add("TXCOST");
            __spselectcolumns.Add("TXSUPP");
            __spselectcolumns.Add("TXSUPF");
            __spselectcolumns.Add("TXPDESC");
            __spselectcolumns.Add("TXPCT");
            __spselectcolumns.Add("TXLIM");
            __spselectcolumns.Add("TXFID");
            __spselectcolumns.Add("TXEFF");
            __spselectcolumns.Add("TXCALC");
            // The map pairs the placeholder name "__paramtaxID", which also appears word for word
            // in the filter text below, with the caller's value. A null taxID is still stored,
            // since Hashtable accepts null values and only requires keys to be non-null and
            // unique. Only one key is ever added, so Add cannot hit a duplicate here.
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            __valuepairs.Add("__paramtaxID", __paramtaxID);
            // Both maps stay empty because the query text has neither ORDER BY nor GROUP BY. They
            // are still passed, because ExecuteScan takes every one of these collections as an
            // argument.
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            // recordsaffected is an out parameter and must be assigned on every path. Setting it
            // to zero before the scan means a null table reports 0 rows, and a bridge exception
            // leaves no value to read.
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // The filter text compares TXID with the placeholder name rather than with the value.
            // The value reaches the bridge only through the map, keyed by the identical spelling.
            // For a taxID of "A1", the filter is " TXID = __paramtaxID " and the map holds
            // __paramtaxID paired with "A1". Renaming either spelling without the other breaks the
            // only link this code makes between them.
            __tbl = dbconnection.ExecuteScan("PRX_TAX_TAX", " TXID = __paramtaxID ", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            // A null table skips the block, leaving an empty DataSet and a count of 0. An empty
            // but non-null table is still added, so the caller then sees Tables.Count of 1 and a
            // recordsaffected of 0.
            if ((__tbl != null)) {
                // DataTableCollection.Add throws ArgumentException for a table that already
                // belongs to another DataSet. This step therefore relies on the bridge handing
                // back a table that is not attached elsewhere.
                result.Tables.Add(__tbl);
                // An empty Sort string leaves the default view in the table's own row order, which
                // matches the empty order-by map passed to the scan.
                result.Tables[0].DefaultView.Sort = "";
                // For a read, this is the number of rows returned, not rows changed. If two tax
                // rows share the requested TXID, recordsaffected becomes 2, and with none it stays
                // 0.
                recordsaffected = result.Tables[0].Rows.Count;
            }
            // The same DataSet instance created at the start is returned, either empty or holding
            // exactly one table.
            return result;
        }
        
        /// <summary>
        /// Reads the LASTBAT column from PRM_MASTER_PAYROLL_CONTROLS with no parameters and no
        /// filter. The result holds one row for each row the table has, and that full count is
        /// reported in recordsaffected. The table name is fixed here, whereas spGetCurrentYear and
        /// spGetACADefaults take the controls table's name from the caller. Those two methods can
        /// therefore read a different table than this one.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "LASTBAT"}, new string[] {
                "LASTBAT"}, new string[] {
                "PRM_MASTER_PAYROLL_CONTROLS"}, new string[] {
                "PRM_MASTER_PAYROLL_CONTROLS"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("PRM_MASTER_PAYROLL_CONTROLS")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch ")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "LASTBAT"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spLastPRBatch() AS SELECT LASTBAT FROM PRM_MASTER_PAYROLL_CO" +
            "NTROLS")]
        public static global::System.Data.DataSet spLastPRBatch(global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            // LASTBAT is the only column requested. The value map created next stays empty because
            // the query text declares no parameters.
            __spselectcolumns.Add("LASTBAT");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // An empty filter string stands for the absent WHERE clause, so no row condition is
            // applied to the controls table.
            __tbl = dbconnection.ExecuteScan("PRM_MASTER_PAYROLL_CONTROLS", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                // With no filter, this count is the controls table's total row count, not
                // necessarily 1.
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Writes the caller's value into LASTBAT of PRM_MASTER_PAYROLL_CONTROLS through
        /// ExecuteNonQuery rather than ExecuteScan. The stored query text has no WHERE clause and
        /// the filter string passed is empty, so the call carries no row condition. It writes the
        /// column that spLastPRBatch reads, but nothing in this class ties the two calls together
        /// or orders them.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch_UPDATE [!String:LASTBAT:Default:@LASTBAT]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spLastPRBatch_UPDATE(@LASTBAT String) AS UPDATE PRM_MASTER_P" +
            "AYROLL_CONTROLS SET    LASTBAT=@LASTBAT")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("PRM_MASTER_PAYROLL_CONTROLS")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                }, new string[] {
                }, new string[] {
                "PRM_MASTER_PAYROLL_CONTROLS"}, new string[] {
                "PRM_MASTER_PAYROLL_CONTROLS"})]
        public static global::System.Data.DataTable spLastPRBatch_UPDATE(string __paramLASTBAT, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            // Zeroed first to satisfy the out-parameter rule. ExecuteNonQuery's own out argument
            // then overwrites it with whatever count the bridge reports.
            recordsaffected = 0;
            // updatevalues is keyed by the target column name LASTBAT, while whereclause below is
            // keyed by the placeholder name __paramLASTBAT. Both maps hold the same caller value,
            // and either Hashtable accepts a null value.
            global::System.Collections.Hashtable updatevalues = new global::System.Collections.Hashtable();
            updatevalues.Add("LASTBAT", __paramLASTBAT);
            global::System.Collections.Hashtable whereclause = new global::System.Collections.Hashtable();
            whereclause.Add("__paramLASTBAT", __paramLASTBAT);
            // The DataTable is handed to ExecuteNonQuery to be filled. It starts with zero
            // columns, which is exactly what the check after the call tests.
            global::System.Data.DataTable results = new global::System.Data.DataTable();
            // QueryType.Update selects the update path. In this call the where map comes before
            // the update map, so the two Hashtables must keep these positions.
            dbconnection.ExecuteNonQuery("PRM_MASTER_PAYROLL_CONTROLS", "", whereclause, updatevalues, global::Sage.LiveCode.CodeSpace.QueryType.Update, results, out recordsaffected);
            // Only a table that gained at least one column is returned. Otherwise the method
            // returns null, whatever recordsaffected says. Callers must therefore handle null even
            // when rows were reported as affected.
            if ((results.Columns.Count > 0)) {
                return results;
            }
            return null;
        }
        
        /// <summary>
        /// Reads 23 columns, EMPID2 through E2EYSUB, from an employee-state table whose name comes
        /// from the caller, with no filter. The attributes write the table as
        /// __paramEmpStateTableName followed by PRM_MASTER_EMPLOYEE_STATE in angle brackets,
        /// pairing the parameter with that table name. The body passes only the placeholder name to
        /// the bridge, not that bracketed table name.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spEmployeeStateInfo [!String:EmpStateTableName:Default:@EmpStat" +
            "eTableName]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "EMPID2",
                "E2WORK2",
                "E2TAXCD",
                "E2TXCDA",
                "E2TXDED",
                "E2PYGRS",
                "E2YGRS",
                "E2PYRGH",
                "E2YREGH",
                "E2PYOTH",
                "E2YOTH",
                "E2PYDAY",
                "E2YDAYS",
                "E2PYWKS",
                "E2YWKS",
                "E2CPTAX",
                "E2CYTAX",
                "E2CPSUB",
                "E2CYSUB",
                "E2EPTAX",
                "E2EYTAX",
                "E2EPSUB",
                "E2EYSUB"}, new string[] {
                "EMPID2",
                "E2WORK2",
                "E2TAXCD",
                "E2TXCDA",
                "E2TXDED",
                "E2PYGRS",
                "E2YGRS",
                "E2PYRGH",
                "E2YREGH",
                "E2PYOTH",
                "E2YOTH",
                "E2PYDAY",
                "E2YDAYS",
                "E2PYWKS",
                "E2YWKS",
                "E2CPTAX",
                "E2CYTAX",
                "E2CPSUB",
                "E2CYSUB",
                "E2EPTAX",
                "E2EYTAX",
                "E2EPSUB",
                "E2EYSUB"}, new string[] {
                "__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"}, new string[] {
                "__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeStateInfo(@EmpStateTableName String) AS SELECT EM" +
            "PID2, E2WORK2, E2TAXCD, E2TXCDA, E2TXDED, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PY" +
            "OTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2CPTAX, E2CYTAX, E2CPSUB, E2CYSUB" +
            ", E2EPTAX, E2EYTAX, E2EPSUB, E2EYSUB FROM @EmpStateTableName<PRM_MASTER_EMPLOYEE_S" +
            "TATE>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "EMPID2",
                "E2WORK2",
                "E2TAXCD",
                "E2TXCDA",
                "E2TXDED",
                "E2PYGRS",
                "E2YGRS",
                "E2PYRGH",
                "E2YREGH",
                "E2PYOTH",
                "E2YOTH",
                "E2PYDAY",
                "E2YDAYS",
                "E2PYWKS",
                "E2YWKS",
                "E2CPTAX",
                "E2CYTAX",
                "E2CPSUB",
                "E2CYSUB",
                "E2EPTAX",
                "E2EYTAX",
                "E2EPSUB",
                "E2EYSUB"})]
        public static global::System.Data.DataSet spEmployeeStateInfo(string __paramEmpStateTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            // Twenty-three names follow, in the same order as the SELECT list in the query text
            // and the columns attribute.
            __spselectcolumns.Add("EMPID2");
            __spselectcolumns.Add("E2WORK2");
            __spselectcolumns.Add("E2TAXCD");
            __spselectcolumns.Add("E2TXCDA");
            __spselectcolumns.Add("E2TXDED");
            __spselectcolumns.Add("E2PYGRS");
            __spselectcolumns.Add("E2YGRS");
            __spselectcolumns.Add("E2PYRGH");
            __spselectcolumns.Add("E2YREGH");
            __spselectcolumns.Add("E2PYOTH");
            __spselectcolumns.Add("E2YOTH");
            __spselectcolumns.Add("E2PYDAY");
            __spselectcolumns.Add("E2YDAYS");
            __spselectcolumns.Add("E2PYWKS");
            __spselectcolumns.Add("E2YWKS");
            __spselectcolumns.Add("E2CPTAX");
            __spselectcolumns.Add("E2CYTAX");
            __spselectcolumns.Add("E2CPSUB");
            __spselectcolumns.Add("E2CYSUB");
            __spselectcolumns.Add("E2EPTAX");
            __spselectcolumns.Add("E2EYTAX");
            __spselectcolumns.Add("E2EPSUB");
            __spselectcolumns.Add("E2EYSUB");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The map key is the same literal that is passed as the table argument of ExecuteScan
            // below. In this code, that identical spelling is the only link between the table
            // argument and the caller's value, so both must be renamed together.
            __valuepairs.Add("__paramEmpStateTableName", __paramEmpStateTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // The table argument is the placeholder name rather than a table name, and the filter
            // is empty, so no row condition is applied. recordsaffected therefore counts every row
            // the scan returns.
            __tbl = dbconnection.ExecuteScan("__paramEmpStateTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads nine columns, ETEMPID through ETYSUBJ, from an employee-tax table whose name the
        /// caller passes. It follows the same pattern as spEmployeeStateInfo: placeholder as the
        /// table argument, caller value in the map, and no filter, ordering or grouping.
        /// spGetDistinctEmployeeTaxIds uses the same placeholder and bracketed table pairing,
        /// reading only the ETTXID column.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeTaxInfo(@EmpTaxTableName String) AS SELECT ETEMP" +
            "ID, ETLEV, ETTXID, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ FROM @EmpTa" +
            "xTableName<PRM_MASTER_EMPLOYEE_TAX>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spEmployeeTaxInfo [!String:EmpTaxTableName:Default:@EmpTaxTable" +
            "Name]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "ETEMPID",
                "ETLEV",
                "ETTXID",
                "ETPYTAX",
                "ETYTAX",
                "ETPYTXB",
                "ETYTXBL",
                "ETPYSUB",
                "ETYSUBJ"}, new string[] {
                "ETEMPID",
                "ETLEV",
                "ETTXID",
                "ETPYTAX",
                "ETYTAX",
                "ETPYTXB",
                "ETYTXBL",
                "ETPYSUB",
                "ETYSUBJ"}, new string[] {
                "__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"}, new string[] {
                "__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "ETEMPID",
                "ETLEV",
                "ETTXID",
                "ETPYTAX",
                "ETYTAX",
                "ETPYTXB",
                "ETYTXBL",
                "ETPYSUB",
                "ETYSUBJ"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
        public static global::System.Data.DataSet spEmployeeTaxInfo(string __paramEmpTaxTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("ETEMPID");
            __spselectcolumns.Add("ETLEV");
            __spselectcolumns.Add("ETTXID");
            __spselectcolumns.Add("ETPYTAX");
            __spselectcolumns.Add("ETYTAX");
            __spselectcolumns.Add("ETPYTXB");
            __spselectcolumns.Add("ETYTXBL");
            __spselectcolumns.Add("ETPYSUB");
            __spselectcolumns.Add("ETYSUBJ");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // This key must match the table argument of the ExecuteScan call below letter for
            // letter. spGetDistinctEmployeeTaxIds uses this exact key as well.
            __valuepairs.Add("__paramEmpTaxTableName", __paramEmpTaxTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // With an empty filter, the result covers every row returned for the named table. A
            // null table name is still stored in the map, and how the scan treats it is up to the
            // bridge.
            __tbl = dbconnection.ExecuteScan("__paramEmpTaxTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                // This count includes every row of the unfiltered scan, for example all tax rows
                // of all employees in the named table.
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads the four pay columns EPEMPID, EPPAYID, EPPYPAY and EPYPAY from an employee-pay
        /// table named by the caller. It uses the same placeholder-as-table pattern as the other
        /// employee methods, with the key __paramEmpPayTableName.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "EPEMPID",
                "EPPAYID",
                "EPPYPAY",
                "EPYPAY"}, new string[] {
                "EPEMPID",
                "EPPAYID",
                "EPPYPAY",
                "EPYPAY"}, new string[] {
                "__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"}, new string[] {
                "__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spEmployeePayInfo [!String:EmpPayTableName:Default:@EmpPayTable" +
            "Name]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "EPEMPID",
                "EPPAYID",
                "EPPYPAY",
                "EPYPAY"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeePayInfo(@EmpPayTableName String) AS SELECT EPEM" +
            "PID, EPPAYID, EPPYPAY, EPYPAY FROM  @EmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
        public static global::System.Data.DataSet spEmployeePayInfo(string __paramEmpPayTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("EPEMPID");
            __spselectcolumns.Add("EPPAYID");
            __spselectcolumns.Add("EPPYPAY");
            __spselectcolumns.Add("EPYPAY");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The key and the table argument of ExecuteScan below share the spelling
            // __paramEmpPayTableName. The column list above must keep the four names in query
            // order.
            __valuepairs.Add("__paramEmpPayTableName", __paramEmpPayTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // No filter, ordering or grouping is requested, so every row of the named pay table is
            // returned. recordsaffected equals that row count, or 0 if the bridge returns no
            // table.
            __tbl = dbconnection.ExecuteScan("__paramEmpPayTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads five fringe columns, EFEMPID, EFFRGID, EFAMT, EFPYFRG and EFYFRG, from an
        /// employee-fringe table named by the caller. The attributes appear in a different order
        /// than on the other methods. The body still follows the same sequence: check the
        /// connection, list the columns, map the placeholder, scan, then wrap the table.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "EFEMPID",
                "EFFRGID",
                "EFAMT",
                "EFPYFRG",
                "EFYFRG"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spEmployeeFringeInfo [!String:EmpFringeTableName:Default:@EmpFr" +
            "ingeTableName]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "EFEMPID",
                "EFFRGID",
                "EFAMT",
                "EFPYFRG",
                "EFYFRG"}, new string[] {
                "EFEMPID",
                "EFFRGID",
                "EFAMT",
                "EFPYFRG",
                "EFYFRG"}, new string[] {
                "__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"}, new string[] {
                "__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeFringeInfo(@EmpFringeTableName String) AS SEL" +
            "ECT EFEMPID, EFFRGID, EFAMT, EFPYFRG, EFYFRG FROM @EmpFringeTableName<PRM_MASTER_E" +
            "MPLOYEE_FRINGE>")]
        public static global::System.Data.DataSet spEmployeeFringeInfo(string __paramEmpFringeTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("EFEMPID");
            __spselectcolumns.Add("EFFRGID");
            __spselectcolumns.Add("EFAMT");
            __spselectcolumns.Add("EFPYFRG");
            __spselectcolumns.Add("EFYFRG");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The value is stored under __paramEmpFringeTableName, the same literal handed to
            // ExecuteScan as its table argument below.
            __valuepairs.Add("__paramEmpFringeTableName", __paramEmpFringeTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // The call is unfiltered, so recordsaffected becomes the full row count of the named
            // fringe table.
            __tbl = dbconnection.ExecuteScan("__paramEmpFringeTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads the four deduction columns EDEMPID, EDDEDID, EDPYDED and EDYDED from an
        /// employee-deduct table named by the caller. It mirrors spEmployeePayInfo in shape: four
        /// columns, one placeholder key, no filter and no ordering.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spEmployeeDeductInfo(@EmpDeductTableName String) AS SELEC" +
            "T EDEMPID, EDDEDID, EDPYDED, EDYDED FROM @EmpDeductTableName<PRM_MASTER_EMPLOYEE_D" +
            "EDUCT>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "EDEMPID",
                "EDDEDID",
                "EDPYDED",
                "EDYDED"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spEmployeeDeductInfo [!String:EmpDeductTableName:Default:@EmpDe" +
            "ductTableName]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "EDEMPID",
                "EDDEDID",
                "EDPYDED",
                "EDYDED"}, new string[] {
                "EDEMPID",
                "EDDEDID",
                "EDPYDED",
                "EDYDED"}, new string[] {
                "__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"}, new string[] {
                "__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"})]
        public static global::System.Data.DataSet spEmployeeDeductInfo(string __paramEmpDeductTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("EDEMPID");
            __spselectcolumns.Add("EDDEDID");
            __spselectcolumns.Add("EDPYDED");
            __spselectcolumns.Add("EDYDED");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The key __paramEmpDeductTableName must match both the table argument below and the
            // placeholder written in the table-name attribute.
            __valuepairs.Add("__paramEmpDeductTableName", __paramEmpDeductTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // Empty filter, empty maps for ordering and grouping, and LockAction.None, as in every
            // scan in this class.
            __tbl = dbconnection.ExecuteScan("__paramEmpDeductTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads only ETTXID from a caller-named employee-tax table and then applies ApplyDistinct
        /// to the result, mirroring the DISTINCT in the query text. ExecuteScan receives no
        /// distinct flag. The distinct step is the separate call after the table is added, and it
        /// is the one method here that reshapes the result after the scan.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetDistinctEmployeeTaxIds(@EmpTaxTableName String) AS " +
            "SELECT DISTINCT ETTXID FROM @EmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "ETTXID"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spGetDistinctEmployeeTaxIds [!String:EmpTaxTableName:Default:@EmpTaxTableName]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "ETTXID"}, new string[] {
                "ETTXID"}, new string[] {
                "__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"}, new string[] {
                "__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
        public static global::System.Data.DataSet spGetDistinctEmployeeTaxIds(string __paramEmpTaxTableName, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("ETTXID");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // This is the same key that spEmployeeTaxInfo uses, so both methods read from the
            // table the caller names with an identical placeholder.
            __valuepairs.Add("__paramEmpTaxTableName", __paramEmpTaxTableName);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            __tbl = dbconnection.ExecuteScan("__paramEmpTaxTableName", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                // ApplyDistinct takes the whole DataSet, so it has to run after the table is
                // added, and result is replaced by what it returns. Sorting and counting come
                // after it, so recordsaffected reflects the returned set. If the scan yields three
                // rows and ApplyDistinct's first table holds two, the count is 2. The returned set
                // needs at least one table, since Tables[0] is read next.
                result = Sage.LiveCode.CodeSpace.Distinct.ApplyDistinct(result);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetFederalEIN(@PRM_FedEmployerId String) AS SELECT TGF" +
            "EID1 FROM @PRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "TGFEID1"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spGetFederalEIN [!String:PRM_FedEmployerId:Default:@PRM_FedEmpl" +
            "oyerId]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "TGFEID1"}, new string[] {
                "TGFEID1"}, new string[] {
                "__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"}, new string[] {
                "__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"})]
        public static global::System.Data.DataSet spGetFederalEIN(string __paramPRM_FedEmployerId, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("TGFEID1");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The key carries the __param prefix, unlike the parameter name in the query text, and
            // it matches the table argument of the ExecuteScan call below.
            __valuepairs.Add("__paramPRM_FedEmployerId", __paramPRM_FedEmployerId);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // No filter is applied, so recordsaffected is the number of rows in the named table,
            // not necessarily 1.
            __tbl = dbconnection.ExecuteScan("__paramPRM_FedEmployerId", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads CURYR from a payroll-controls table named by the caller, under the key
        /// __paramPRM_PayrollControls. spLastPRBatch and spLastPRBatch_UPDATE hard-code
        /// PRM_MASTER_PAYROLL_CONTROLS instead. A caller passing another name therefore reads a
        /// table those two never touch.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "CURYR"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetCurrentYear(@PRM_PayrollControls String) AS SELECT " +
            "CURYR FROM @PRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spGetCurrentYear [!String:PRM_PayrollControls:Default:@PRM_Payro" +
            "llControls]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "CURYR"}, new string[] {
                "CURYR"}, new string[] {
                "__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"}, new string[] {
                "__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"})]
        public static global::System.Data.DataSet spGetCurrentYear(string __paramPRM_PayrollControls, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("CURYR");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // spGetACADefaults stores its value under this same key, so both methods read
            // whichever controls table the caller names.
            __valuepairs.Add("__paramPRM_PayrollControls", __paramPRM_PayrollControls);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // The scan is unfiltered, so every row's CURYR is returned and counted. Picking one
            // row is left to the caller.
            __tbl = dbconnection.ExecuteScan("__paramPRM_PayrollControls", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                recordsaffected = result.Tables[0].Rows.Count;
            }
            return result;
        }
        
        /// <summary>
        /// Reads the four columns DDEFCOD, DDEFCST, DSAFHBR and DPOLORG from the caller-named
        /// payroll-controls table. It uses the same key and placeholder as spGetCurrentYear but a
        /// different column list.
        /// </summary>
        [global::Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetACADefaults(@PRM_PayrollControls String) AS SELECT" +
            " DDEFCOD, DDEFCST, DSAFHBR, DPOLORG FROM @PRM_PayrollControls<PRM_MASTER_PAYROLL_" +
            "CONTROLS>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
                "DDEFCOD",
                "DDEFCST",
                "DSAFHBR",
                "DPOLORG"})]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll" +
            ".StoredProcedures;spGetACADefaults [!String:PRM_PayrollControls:Default:@PRM_Payr" +
            "ollControls]")]
        [global::Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
                "DDEFCOD",
                "DDEFCST",
                "DSAFHBR",
                "DPOLORG"}, new string[] {
                "DDEFCOD",
                "DDEFCST",
                "DSAFHBR",
                "DPOLORG"}, new string[] {
                "__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"}, new string[] {
                "__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"})]
        public static global::System.Data.DataSet spGetACADefaults(string __paramPRM_PayrollControls, global::Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
            if ((dbconnection == null)) {
                throw new global::Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
            }
            global::System.Data.DataSet result = new global::System.Data.DataSet();
            global::System.Collections.Specialized.StringCollection __spselectcolumns = new global::System.Collections.Specialized.StringCollection();
            __spselectcolumns.Add("DDEFCOD");
            __spselectcolumns.Add("DDEFCST");
            __spselectcolumns.Add("DSAFHBR");
            __spselectcolumns.Add("DPOLORG");
            global::System.Collections.Hashtable __valuepairs = new global::System.Collections.Hashtable();
            // The same key as spGetCurrentYear. The name must also match the table argument passed
            // to ExecuteScan below.
            __valuepairs.Add("__paramPRM_PayrollControls", __paramPRM_PayrollControls);
            global::System.Collections.Hashtable __orderby = new global::System.Collections.Hashtable();
            global::System.Collections.Hashtable __groupby = new global::System.Collections.Hashtable();
            recordsaffected = 0;
            global::System.Data.DataTable __tbl = null;
            // Unfiltered, unordered and ungrouped, like the other controls reads, so every row of
            // the named table comes back.
            __tbl = dbconnection.ExecuteScan("__paramPRM_PayrollControls", "", __valuepairs, __orderby, __spselectcolumns, __groupby, Sage.LiveCode.CodeSpace.LockAction.None, "");
            if ((__tbl != null)) {
                result.Tables.Add(__tbl);
                result.Tables[0].DefaultView.Sort = "";
                // The count is the number of returned rows, 0 when the bridge returns a table with
                // no rows.
                recordsaffected = result.Tables[0].Rows.Count;
            }
            // As in every read method here, the DataSet is never null, so callers check
            // Tables.Count and recordsaffected before reading a row.
            return result;
        }
    }
}
