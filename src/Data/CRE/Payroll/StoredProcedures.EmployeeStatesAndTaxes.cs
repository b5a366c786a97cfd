/*
 * Wraps reads of two payroll tables, PRM_MASTER_EMPLOYEE_STATE and PRM_MASTER_EMPLOYEE_TAX, as
 * static methods on the partial StoredProcedures class, each doing one ExecuteScan call through an
 * IDataBridge. Every method follows the same path: it rejects a null connection, builds a column
 * list, a parameter map and empty sort and value tables, then scans with a filter string and a
 * LockAction. A non-null DataTable from the scan is placed in a new DataSet, and its row count
 * goes to the out parameter recordsaffected. The attributes on each method record the table name,
 * the selected columns, the call path and the query text that the body carries out. The methods
 * share no state; each builds its own collections per call, so they can be called in any order.
 */
using System;
using System.Data;
using System.Collections;
using Sage.LiveCode.CodeSpace;

namespace Sage.Data.CRE.Payroll
{    
    public partial class StoredProcedures
    {   
	    /// <summary>
	    /// Attributes for the employee state scan; the column list, both alias arrays and the
	    /// columns the body adds name the same fields in the same order, so a column added or
	    /// removed in one place should be changed in all of them to keep the metadata and the scan
	    /// in step.
	    /// </summary>
	    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
	    [StoredProcedureColumns(new string[] {
	      "EMPID2",
	      "E2WORK2",
	      "E2FSTAT",
	      "E2PEX",
	      "E2TAXCD",
	      "E2TXCDA",
	      "E2TXCD3",
	      "E2TXDED",
	      "E2PERCR",
	      "E2PTCDT",
	      "E2PRCR",
	      "E2PYREG",
	      "E2YREG",
	      "E2PYOT",
	      "E2YOT",
	      "E2PYOP",
	      "E2YOP",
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
	      "E2PQREG",
	      "E2QREG",
	      "E2PQOT",
	      "E2QOT",
	      "E2PQOP",
	      "E2QOP",
	      "E2PQGRS",
	      "E2QGRS",
	      "E2PQRGH",
	      "E2QREGH",
	      "E2PQOTH",
	      "E2QOTH",
	      "E2PQDAY",
	      "E2QDAYS",
	      "E2PQWKS",
	      "E2QWKS",
	      "E2PMREG",
	      "E2MREG",
	      "E2PMOT",
	      "E2MOT",
	      "E2PMOP",
	      "E2MOP",
	      "E2PMGRS",
	      "E2MGRS",
	      "E2PMRGH",
	      "E2MREGH",
	      "E2PMOTH",
	      "E2MOTH",
	      "E2PMDAY",
	      "E2MDAYS",
	      "E2PMWKS",
	      "E2MWKS",
	      "E2USEFD",
	      "E2CPTAX",
	      "E2CYTAX",
	      "E2CPTXB",
	      "E2CYTXB",
	      "E2CPSUB",
	      "E2CYSUB",
	      "E2EPTAX",
	      "E2EYTAX",
	      "E2EPTXB",
	      "E2EYTXB",
	      "E2EPSUB",
	      "E2EYSUB",
	      "E2SPSSN"
	    })]	    
	    [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStatesTableStructure ")]
	    [StoredProcedureAliasInformation(new string[] {
	      "EMPID2",
	      "E2WORK2",
	      "E2FSTAT",
	      "E2PEX",
	      "E2TAXCD",
	      "E2TXCDA",
	      "E2TXCD3",
	      "E2TXDED",
	      "E2PERCR",
	      "E2PTCDT",
	      "E2PRCR",
	      "E2PYREG",
	      "E2YREG",
	      "E2PYOT",
	      "E2YOT",
	      "E2PYOP",
	      "E2YOP",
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
	      "E2PQREG",
	      "E2QREG",
	      "E2PQOT",
	      "E2QOT",
	      "E2PQOP",
	      "E2QOP",
	      "E2PQGRS",
	      "E2QGRS",
	      "E2PQRGH",
	      "E2QREGH",
	      "E2PQOTH",
	      "E2QOTH",
	      "E2PQDAY",
	      "E2QDAYS",
	      "E2PQWKS",
	      "E2QWKS",
	      "E2PMREG",
	      "E2MREG",
	      "E2PMOT",
	      "E2MOT",
	      "E2PMOP",
	      "E2MOP",
	      "E2PMGRS",
	      "E2MGRS",
	      "E2PMRGH",
	      "E2MREGH",
	      "E2PMOTH",
	      "E2MOTH",
	      "E2PMDAY",
	      "E2MDAYS",
	      "E2PMWKS",
	      "E2MWKS",
	      "E2USEFD",
	      "E2CPTAX",
	      "E2CYTAX",
	      "E2CPTXB",
	      "E2CYTXB",
	      "E2CPSUB",
	      "E2CYSUB",
	      "E2EPTAX",
	      "E2EYTAX",
	      "E2EPTXB",
	      "E2EYTXB",
	      "E2EPSUB",
	      "E2EYSUB",
	      "E2SPSSN"},
	       new string[] {
	      "EMPID2",
	      "E2WORK2",
	      "E2FSTAT",
	      "E2PEX",
	      "E2TAXCD",
	      "E2TXCDA",
	      "E2TXCD3",
	      "E2TXDED",
	      "E2PERCR",
	      "E2PTCDT",
	      "E2PRCR",
	      "E2PYREG",
	      "E2YREG",
	      "E2PYOT",
	      "E2YOT",
	      "E2PYOP",
	      "E2YOP",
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
	      "E2PQREG",
	      "E2QREG",
	      "E2PQOT",
	      "E2QOT",
	      "E2PQOP",
	      "E2QOP",
	      "E2PQGRS",
	      "E2QGRS",
	      "E2PQRGH",
	      "E2QREGH",
	      "E2PQOTH",
	      "E2QOTH",
	      "E2PQDAY",
	      "E2QDAYS",
	      "E2PQWKS",
	      "E2QWKS",
	      "E2PMREG",
	      "E2MREG",
	      "E2PMOT",
	      "E2MOT",
	      "E2PMOP",
	      "E2MOP",
	      "E2PMGRS",
	      "E2MGRS",
	      "E2PMRGH",
	      "E2MREGH",
	      "E2PMOTH",
	      "E2MOTH",
	      "E2PMDAY",
	      "E2MDAYS",
	      "E2PMWKS",
	      "E2MWKS",
	      "E2USEFD",
	      "E2CPTAX",
	      "E2CYTAX",
	      "E2CPTXB",
	      "E2CYTXB",
	      "E2CPSUB",
	      "E2CYSUB",
	      "E2EPTAX",
	      "E2EYTAX",
	      "E2EPTXB",
	      "E2EYTXB",
	      "E2EPSUB",
	      "E2EYSUB",
	      "E2SPSSN"},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"})]	    
	    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStatesTableStructure () AS SELECT EMPID2, E2WORK2, E2FSTAT, E2PEX, E2TAXCD, E2TXCDA, E2TXCD3, E2TXDED, E2PERCR, E2PTCDT, E2PRCR, E2PYREG, E2YREG, E2PYOT, E2YOT, E2PYOP, E2YOP, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2PQREG, E2QREG, E2PQOT, E2QOT, E2PQOP, E2QOP, E2PQGRS, E2QGRS, E2PQRGH, E2QREGH, E2PQOTH, E2QOTH, E2PQDAY, E2QDAYS, E2PQWKS, E2QWKS, E2PMREG, E2MREG, E2PMOT, E2MOT, E2PMOP, E2MOP, E2PMGRS, E2MGRS, E2PMRGH, E2MREGH, E2PMOTH, E2MOTH, E2PMDAY, E2MDAYS, E2PMWKS, E2MWKS, E2USEFD, E2CPTAX, E2CYTAX, E2CPTXB, E2CYTXB, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPTXB, E2EYTXB, E2EPSUB, E2EYSUB, E2SPSSN FROM PRM_MASTER_EMPLOYEE_STATE WHERE _RNF_=-1,-1")]
	    public static DataSet spEmployeeStatesTableStructure(IDataBridge dbconnection, out int recordsaffected)
	    {   
		    // A null bridge throws StoredProcedureException before recordsaffected is assigned, so
		    // callers get no DataSet and no count on this path.
		    if (dbconnection == null)
		    {    throw new StoredProcedureException("Bad Connection");
		    }
		    // Created before the scan so an empty DataSet, with no tables, is still returned when
		    // the scan yields null.
		    DataSet returnValue = new DataSet();
		    // Names of the fields the scan should return; the order here is the order the body
		    // passes to ExecuteScan.
		    System.Collections.Specialized.StringCollection columns = new System.Collections.Specialized.StringCollection();
		    columns.Add("EMPID2");
		    columns.Add("E2WORK2");
		    columns.Add("E2FSTAT");
		    columns.Add("E2PEX");
		    columns.Add("E2TAXCD");
		    columns.Add("E2TXCDA");
		    columns.Add("E2TXCD3");
		    columns.Add("E2TXDED");
		    columns.Add("E2PERCR");
		    columns.Add("E2PTCDT");
		    columns.Add("E2PRCR");
		    columns.Add("E2PYREG");
		    columns.Add("E2YREG");
		    columns.Add("E2PYOT");
		    columns.Add("E2YOT");
		    columns.Add("E2PYOP");
		    columns.Add("E2YOP");
		    columns.Add("E2PYGRS");
		    columns.Add("E2YGRS");
		    columns.Add("E2PYRGH");
		    columns.Add("E2YREGH");
		    columns.Add("E2PYOTH");
		    columns.Add("E2YOTH");
		    columns.Add("E2PYDAY");
		    columns.Add("E2YDAYS");
		    columns.Add("E2PYWKS");
		    columns.Add("E2YWKS");
		    columns.Add("E2PQREG");
		    columns.Add("E2QREG");
		    columns.Add("E2PQOT");
		    columns.Add("E2QOT");
		    columns.Add("E2PQOP");
		    columns.Add("E2QOP");
		    columns.Add("E2PQGRS");
		    columns.Add("E2QGRS");
		    columns.Add("E2PQRGH");
		    columns.Add("E2QREGH");
		    columns.Add("E2PQOTH");
		    columns.Add("E2QOTH");
		    columns.Add("E2PQDAY");
		    columns.Add("E2QDAYS");
		    columns.Add("E2PQWKS");
		    columns.Add("E2QWKS");
		    columns.Add("E2PMREG");
		    columns.Add("E2MREG");
		    columns.Add("E2PMOT");
		    columns.Add("E2MOT");
		    columns.Add("E2PMOP");
		    columns.Add("E2MOP");
		    columns.Add("E2PMGRS");
		    columns.Add("E2MGRS");
		    columns.Add("E2PMRGH");
		    columns.Add("E2MREGH");
		    columns.Add("E2PMOTH");
		    columns.Add("E2MOTH");
		    columns.Add("E2PMDAY");
		    columns.Add("E2MDAYS");
		    columns.Add("E2PMWKS");
		    columns.Add("E2MWKS");
		    columns.Add("E2USEFD");
		    columns.Add("E2CPTAX");
		    columns.Add("E2CYTAX");
		    columns.Add("E2CPTXB");
		    columns.Add("E2CYTXB");
		    columns.Add("E2CPSUB");
		    columns.Add("E2CYSUB");
		    columns.Add("E2EPTAX");
		    columns.Add("E2EYTAX");
		    columns.Add("E2EPTXB");
		    columns.Add("E2EYTXB");
		    columns.Add("E2EPSUB");
		    columns.Add("E2EYSUB");
		    columns.Add("E2SPSSN");
		    // No parameters, sort keys or values are used by this scan, but ExecuteScan still
		    // takes all three tables, so empty ones are passed.
		    Hashtable _parameterMap = new Hashtable();
		    Hashtable _sortOrderCollection = new Hashtable();
		    Hashtable _valueList = new Hashtable();
		    // Set to zero before the scan so the out value is defined even when the scan returns
		    // null and no table is added.
		    recordsaffected = 0;
		    DataTable _dataTable = null;
		    // The filter text is passed as written and matches the WHERE clause in the query
		    // attribute; LockAction.None reads without locking, and the last argument is an empty
		    // string.
		    _dataTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", " _RNF_ = -1,-1 ", _parameterMap, _sortOrderCollection, columns, _valueList, LockAction.None,	"");
		    // Only a real table is added; on null the DataSet stays empty and recordsaffected
		    // stays 0.
		    if (_dataTable != null)
		    {    returnValue.Tables.Add(_dataTable);
			    // An empty Sort string leaves the default view unsorted, so rows keep the order in
			    // which the scan returned them.
			    returnValue.Tables[0].DefaultView.Sort = "";
			    // The count is taken from the table just added, so if the scan returns 3 rows the
			    // caller receives 3.
			    recordsaffected = returnValue.Tables[0].Rows.Count;
		    }
		    return returnValue;
	    }	    
	    /// <summary>
	    /// Attributes for the unlock call; the alias arrays for columns are empty because this call
	    /// selects no fields, only names the table.
	    /// </summary>
	    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]	    
	    [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStates_UNLOCK ")]
	    [StoredProcedureAliasInformation(new string[] {},
	       new string[] {},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"})]	    
	    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStates_UNLOCK() AS UNLOCK PRM_MASTER_EMPLOYEE_STATE")]
	    public static DataSet spEmployeeStates_UNLOCK(IDataBridge dbconnection, out int recordsaffected)
	    {   
		    // Same null-connection guard as the other methods; nothing is sent to the bridge when
		    // it fails.
		    if (dbconnection == null)
		    {    throw new StoredProcedureException("Bad Connection");
		    }
		    // Returned as is, with no tables, if the bridge gives back no table for the unlock.
		    DataSet returnValue = new DataSet();
		    // Left empty on purpose, since the unlock asks for no columns.
		    System.Collections.Specialized.StringCollection columns = new System.Collections.Specialized.StringCollection();
		    Hashtable _parameterMap = new Hashtable();
		    Hashtable _sortOrderCollection = new Hashtable();
		    Hashtable _valueList = new Hashtable();
		    // Stays 0 unless the bridge returns a table.
		    recordsaffected = 0;
		    DataTable _dataTable = null;
		    // An empty filter and empty column list are passed with LockAction.Unlock; apart from
		    // the lock action the call has the same shape as the reads.
		    _dataTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", "", _parameterMap, _sortOrderCollection, columns, _valueList, LockAction.Unlock,	"");
		    // The bridge may return a table even for an unlock, in which case it is kept and
		    // counted like a read.
		    if (_dataTable != null)
		    {    returnValue.Tables.Add(_dataTable);
			    returnValue.Tables[0].DefaultView.Sort = "";
			    // Reports the rows in whatever table the unlock returned, 0 when there is none.
			    recordsaffected = returnValue.Tables[0].Rows.Count;
		    }
		    return returnValue;
	    }	    
	    /// <summary>
	    /// Attributes for the per-employee, per-state count; the call string binds employeeID and
	    /// state, which reach the body as __paramemployeeID and __paramstate.
	    /// </summary>
	    [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStateCountForEmployeeAndState [!String:employeeID:Default:@employeeID], [!String:state:Default:@state]")]
	    [StoredProcedureAliasInformation(new string[] {"E2WORK2"},
	       new string[] {"E2WORK2"},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"},
	       new string[] {"PRM_MASTER_EMPLOYEE_STATE"})]	    
	    [StoredProcedureColumns(new string[] {"E2WORK2"})]	    
	    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStateCountForEmployeeAndState (@employeeID System.String, @state System.String) AS SELECT COUNT(E2WORK2) FROM PRM_MASTER_EMPLOYEE_STATE WHERE EMPID2=@employeeID and E2WORK2=@state")]
	    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_STATE")]
	    public static DataSet spEmployeeStateCountForEmployeeAndState(string __paramemployeeID, string __paramstate, IDataBridge dbconnection, out int recordsaffected)
	    {   
		    // Checked before the parameters are used, so null arguments for employee or state
		    // never reach the map when the bridge is missing.
		    if (dbconnection == null)
		    {    throw new StoredProcedureException("Bad Connection");
		    }
		    DataSet returnValue = new DataSet();
		    System.Collections.Specialized.StringCollection columns = new System.Collections.Specialized.StringCollection();
		    // Only E2WORK2 is fetched, the field the query counts.
		    columns.Add("E2WORK2");
		    Hashtable _parameterMap = new Hashtable();
		    // The map keys are the same strings the filter text below names, so the bridge can
		    // bind each name to its value; renaming a key without changing the filter, or the
		    // reverse, breaks that match.
		    _parameterMap.Add("__paramemployeeID", __paramemployeeID);
		    // Second bound value; the state is compared with E2WORK2 in the filter.
		    _parameterMap.Add("__paramstate", __paramstate);
		    Hashtable _sortOrderCollection = new Hashtable();
		    Hashtable _valueList = new Hashtable();
		    recordsaffected = 0;
		    DataTable _dataTable = null;
		    // Both conditions are joined with AND, so only rows matching the employee and the
		    // state at once are returned, as in the WHERE clause of the query attribute.
		    _dataTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_STATE", " EMPID2 = __paramemployeeID  " +
		      " AND  " +
		      " E2WORK2 = __paramstate ", _parameterMap, _sortOrderCollection, columns, _valueList, LockAction.None,	"");
		    // When no table comes back the DataSet is left without tables and recordsaffected
		    // stays 0.
		    if (_dataTable != null)
		    {    returnValue.Tables.Add(_dataTable);
			    returnValue.Tables[0].DefaultView.Sort = "";
			    // Holds the number of matching rows from the scan; for an employee with one row
			    // for the given state this is 1.
			    recordsaffected = returnValue.Tables[0].Rows.Count;
		    }
		    // The COUNT aggregate is applied after recordsaffected is set, so the out value
		    // reflects the scanned rows and not any change COUNT makes; it is called even when no
		    // table was added.
		    Sage.LiveCode.CodeSpace.Aggregates.COUNT(returnValue);
		    return returnValue;
	    }	    
	    /// <summary>
	    /// Attributes for the full employee tax read; the query has no WHERE clause, and the column
	    /// list matches the names added in the body.
	    /// </summary>
	    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
	    [StoredProcedureColumns(new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"
	    })]	    
	    [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax ")]	    
	    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTax () AS SELECT ETEMPID, ETLEV, ETTXID, ETAMETH, ETAAMT, ETFID, ETRECIP, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ, ETPQTAX, ETQTAX, ETPQTXB, ETQTXBL, ETPQSUB, ETQSUBJ, ETPMTAX, ETMTAX, ETPMTXB, ETMTXBL, ETPMSUB, ETMSUBJ, ETTTAX, ETTTXBL, ETTSUBJ, ETPQSUH, ETQSUIH, ETPQSUW, ETQSUIW FROM PRM_MASTER_EMPLOYEE_TAX")]	    
	    [StoredProcedureAliasInformation(new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"},
	       new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"},
	       new string[] {"PRM_MASTER_EMPLOYEE_TAX"},
	       new string[] {"PRM_MASTER_EMPLOYEE_TAX"})]	    
	    public static DataSet spEmployeeTax(IDataBridge dbconnection, out int recordsaffected)
	    {   
		    // Guard shared with the other methods; a null bridge throws before any columns are
		    // built.
		    if (dbconnection == null)
		    {    throw new StoredProcedureException("Bad Connection");
		    }
		    // Returned empty if the scan yields null.
		    DataSet returnValue = new DataSet();
		    // Field names for the tax scan, passed to ExecuteScan in the order added.
		    System.Collections.Specialized.StringCollection columns = new System.Collections.Specialized.StringCollection();
		    columns.Add("ETEMPID");
		    columns.Add("ETLEV");
		    columns.Add("ETTXID");
		    columns.Add("ETAMETH");
		    columns.Add("ETAAMT");
		    columns.Add("ETFID");
		    columns.Add("ETRECIP");
		    columns.Add("ETPYTAX");
		    columns.Add("ETYTAX");
		    columns.Add("ETPYTXB");
		    columns.Add("ETYTXBL");
		    columns.Add("ETPYSUB");
		    columns.Add("ETYSUBJ");
		    columns.Add("ETPQTAX");
		    columns.Add("ETQTAX");
		    columns.Add("ETPQTXB");
		    columns.Add("ETQTXBL");
		    columns.Add("ETPQSUB");
		    columns.Add("ETQSUBJ");
		    columns.Add("ETPMTAX");
		    columns.Add("ETMTAX");
		    columns.Add("ETPMTXB");
		    columns.Add("ETMTXBL");
		    columns.Add("ETPMSUB");
		    columns.Add("ETMSUBJ");
		    columns.Add("ETTTAX");
		    columns.Add("ETTTXBL");
		    columns.Add("ETTSUBJ");
		    columns.Add("ETPQSUH");
		    columns.Add("ETQSUIH");
		    columns.Add("ETPQSUW");
		    columns.Add("ETQSUIW");
		    // Empty because the tax scan binds no parameters and asks for no sort or values.
		    Hashtable _parameterMap = new Hashtable();
		    Hashtable _sortOrderCollection = new Hashtable();
		    Hashtable _valueList = new Hashtable();
		    // Defined before the scan so a null result still leaves the caller with 0.
		    recordsaffected = 0;
		    DataTable _dataTable = null;
		    // An empty filter places no condition on the tax table, matching the query without a
		    // WHERE clause, and LockAction.None reads without locking.
		    _dataTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_TAX", "", _parameterMap, _sortOrderCollection, columns, _valueList, LockAction.None,	"");
		    // Only a non-null table is added and counted.
		    if (_dataTable != null)
		    {    returnValue.Tables.Add(_dataTable);
			    // No sort is applied, so rows keep the scan's order.
			    returnValue.Tables[0].DefaultView.Sort = "";
			    // With 5 tax rows returned, the caller gets 5.
			    recordsaffected = returnValue.Tables[0].Rows.Count;
		    }
		    return returnValue;
	    }	    
	    /// <summary>
	    /// Attributes for the locking tax read; the column list and alias arrays are the same as
	    /// for spEmployeeTax, and the query text reads SELECT AND LOCK.
	    /// </summary>
	    [StoredProcedureTableName("PRM_MASTER_EMPLOYEE_TAX")]
	    [StoredProcedureColumns(new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"
	    })]	    
	    [StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTax_LOCK () AS SELECT AND LOCK ETEMPID, ETLEV, ETTXID, ETAMETH, ETAAMT, ETFID, ETRECIP, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ, ETPQTAX, ETQTAX, ETPQTXB, ETQTXBL, ETPQSUB, ETQSUBJ, ETPMTAX, ETMTAX, ETPMTXB, ETMTXBL, ETPMSUB, ETMSUBJ, ETTTAX, ETTTXBL, ETTSUBJ, ETPQSUH, ETQSUIH, ETPQSUW, ETQSUIW FROM PRM_MASTER_EMPLOYEE_TAX")]	    
	    [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTax_LOCK ")]	    
	    [StoredProcedureAliasInformation(new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"},
	       new string[] {
	      "ETEMPID",
	      "ETLEV",
	      "ETTXID",
	      "ETAMETH",
	      "ETAAMT",
	      "ETFID",
	      "ETRECIP",
	      "ETPYTAX",
	      "ETYTAX",
	      "ETPYTXB",
	      "ETYTXBL",
	      "ETPYSUB",
	      "ETYSUBJ",
	      "ETPQTAX",
	      "ETQTAX",
	      "ETPQTXB",
	      "ETQTXBL",
	      "ETPQSUB",
	      "ETQSUBJ",
	      "ETPMTAX",
	      "ETMTAX",
	      "ETPMTXB",
	      "ETMTXBL",
	      "ETPMSUB",
	      "ETMSUBJ",
	      "ETTTAX",
	      "ETTTXBL",
	      "ETTSUBJ",
	      "ETPQSUH",
	      "ETQSUIH",
	      "ETPQSUW",
	      "ETQSUIW"},
	       new string[] {"PRM_MASTER_EMPLOYEE_TAX"},
	       new string[] {"PRM_MASTER_EMPLOYEE_TAX"})]    
	    public static DataSet spEmployeeTax_LOCK(IDataBridge dbconnection, out int recordsaffected)
	    {   
		    // A null bridge throws here, before any lock is requested.
		    if (dbconnection == null)
		    {    throw new StoredProcedureException("Bad Connection");
		    }
		    // Stays empty if the locking scan returns no table.
		    DataSet returnValue = new DataSet();
		    // The same field names, in the same order, as the non-locking tax read, so both return
		    // tables of the same shape.
		    System.Collections.Specialized.StringCollection columns = new System.Collections.Specialized.StringCollection();
		    columns.Add("ETEMPID");
		    columns.Add("ETLEV");
		    columns.Add("ETTXID");
		    columns.Add("ETAMETH");
		    columns.Add("ETAAMT");
		    columns.Add("ETFID");
		    columns.Add("ETRECIP");
		    columns.Add("ETPYTAX");
		    columns.Add("ETYTAX");
		    columns.Add("ETPYTXB");
		    columns.Add("ETYTXBL");
		    columns.Add("ETPYSUB");
		    columns.Add("ETYSUBJ");
		    columns.Add("ETPQTAX");
		    columns.Add("ETQTAX");
		    columns.Add("ETPQTXB");
		    columns.Add("ETQTXBL");
		    columns.Add("ETPQSUB");
		    columns.Add("ETQSUBJ");
		    columns.Add("ETPMTAX");
		    columns.Add("ETMTAX");
		    columns.Add("ETPMTXB");
		    columns.Add("ETMTXBL");
		    columns.Add("ETPMSUB");
		    columns.Add("ETMSUBJ");
		    columns.Add("ETTTAX");
		    columns.Add("ETTTXBL");
		    columns.Add("ETTSUBJ");
		    columns.Add("ETPQSUH");
		    columns.Add("ETQSUIH");
		    columns.Add("ETPQSUW");
		    columns.Add("ETQSUIW");
		    // No parameters, sort keys or values, as in spEmployeeTax.
		    Hashtable _parameterMap = new Hashtable();
		    Hashtable _sortOrderCollection = new Hashtable();
		    Hashtable _valueList = new Hashtable();
		    // Set before the scan so the out value is 0 if no table comes back.
		    recordsaffected = 0;
		    DataTable _dataTable = null;
		    // The only difference from spEmployeeTax is LockAction.Row, which asks the bridge to
		    // lock rows as it reads them; the filter is empty as in the plain read.
		    _dataTable = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE_TAX", "", _parameterMap, _sortOrderCollection, columns, _valueList, LockAction.Row,	"");
		    // A table returned by the locking scan is added and counted as in the plain read.
		    if (_dataTable != null)
		    {    returnValue.Tables.Add(_dataTable);
			    // No sort is set on the default view, so row order is the scan's.
			    returnValue.Tables[0].DefaultView.Sort = "";
			    // The count of rows read under the row lock, for example 5 when 5 rows come back.
			    recordsaffected = returnValue.Tables[0].Rows.Count;
		    }
		    return returnValue;
	    }	    
    }
}
