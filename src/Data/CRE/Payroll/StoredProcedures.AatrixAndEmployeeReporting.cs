/*
 * Runs nine read-only table scans over payroll data through an IDataBridge and returns each result
 * as a DataSet. Every method follows the same path. It rejects a null bridge, lists the columns to
 * read, and puts the table name and any filter values into a Hashtable keyed by "__param" names.
 * It then makes one ExecuteScan call with read intent and wraps any returned table in a new
 * DataSet, counting its rows into recordsaffected. All state lives in locals, so the methods share
 * nothing and can be called in any order. The attributes on each method repeat its column list,
 * its table key and its query text, and those must stay in step with the method body.
 */
namespace Sage.Data.CRE.Payroll {
    using Sage.LiveCode.CodeSpace;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    public partial class StoredProcedures {
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetAatrixGroupTable(String __paramPRS_AatrixGroupTableName, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetAatrixGroupTable(@PRS_AatrixGroupTableName String) AS SELECT AXGRPID, AXGDESC, AXS" +
        "TATE, AXTYPE, AXEMPID, AXW2DES, AXSUBJ, AXACTIV FROM @PRS_AatrixGroupTableName<PRS_SYS" +
        "TEM_AATRIX_GROUP>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "AXGRPID",
            "AXGDESC",
            "AXSTATE",
            "AXTYPE",
            "AXEMPID",
            "AXW2DES",
            "AXSUBJ",
            "AXACTIV"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetAatrixGroupTable [!String:PRS_AatrixGroupTableName:Default:@PRS_Aatrix" +
        "GroupTableName]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "AXGRPID",
            "AXGDESC",
            "AXSTATE",
            "AXTYPE",
            "AXEMPID",
            "AXW2DES",
            "AXSUBJ",
            "AXACTIV"}, new string[] {
            "AXGRPID",
            "AXGDESC",
            "AXSTATE",
            "AXTYPE",
            "AXEMPID",
            "AXW2DES",
            "AXSUBJ",
            "AXACTIV"}, new string[] {
            "__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>"}, new string[] {
            "__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>"})]
    public static System.Data.DataSet spGetAatrixGroupTable(string __paramPRS_AatrixGroupTableName, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // A null bridge is rejected before anything is built. Callers get a
        // StoredProcedureException with the message "Bad Connection" instead of a
        // NullReferenceException from the ExecuteScan call further down. Every method in this
        // class opens with the same guard, so one catch covers a missing connection for all of
        // them.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        // The DataSet is created up front, so the method never returns null. When the scan yields
        // no table, the set comes back with zero tables. Callers must check Tables.Count before
        // they read Tables[0].
        System.Data.DataSet dataset = new System.Data.DataSet();
        // These eight names repeat, in the same order, the column lists in the attributes above
        // and in the SELECT text. Adding, dropping or reordering a column means changing all of
        // them together, or the metadata and the actual scan will disagree.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("AXGRPID");
        selectcolumns.Add("AXGDESC");
        selectcolumns.Add("AXSTATE");
        selectcolumns.Add("AXTYPE");
        selectcolumns.Add("AXEMPID");
        selectcolumns.Add("AXW2DES");
        selectcolumns.Add("AXSUBJ");
        selectcolumns.Add("AXACTIV");
        // Hashtable accepts null values, so a null table name is stored and handed to the bridge
        // as it is. This method neither checks nor trims it. The key is a fixed literal, so Add
        // cannot hit its duplicate-key exception here.
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRS_AatrixGroupTableName", __paramPRS_AatrixGroupTableName);
        // The output table and the alias table stay empty. The alias attribute maps each column to
        // itself, and the procedure returns no output values.
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // An out parameter must be assigned on every path. Setting it to zero before the scan
        // means a null result leaves the count at 0.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The first argument is the key under which the table name sits in inputparameters, not
        // the name itself, and it matches the prefix in the table-name attribute, so renaming the
        // key means renaming it everywhere. The empty second argument is where the filtered
        // procedures below pass their WHERE text, which fits this unfiltered SELECT.
        datatable = dbconnection.ExecuteScan("__paramPRS_AatrixGroupTableName", "", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // When the scan gives a table, the returned set holds exactly that one, so callers read
        // it as Tables[0].
        if (datatable != null) {
            // DataTableCollection.Add throws ArgumentException if the table already belongs to
            // another DataSet. This line therefore relies on the bridge returning a table that no
            // DataSet owns yet.
            dataset.Tables.Add(datatable);
            // An empty Sort string puts no sort order on the default view. Rows read through
            // DefaultView stay in the order the scan produced them.
            dataset.Tables[0].DefaultView.Sort = "";
            // The count is read after the add, from the same table. For example, a scan returning
            // 12 rows gives recordsaffected 12. An empty table gives 0 while Tables.Count is still
            // 1, so a zero count does not tell callers whether a table is present.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetAatrixGroupItemTable(String __paramPRS_AatrixGroupItemTableName, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "AIGRPID",
            "AIPRID",
            "AILEVEL"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetAatrixGroupItemTable(@PRS_AatrixGroupItemTableName String" +
        ") AS SELECT AIGRPID, AIPRID, AILEVEL FROM @PRS_AatrixGroupItemTableName<PRS_SYSTEM" +
        "_AATRIX_GROUP_ITEM>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetAatrixGroupItemTable [!String:PRS_AatrixGroupItemTableName:Default:@P" +
        "RS_AatrixGroupItemTableName]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "AIGRPID",
            "AIPRID",
            "AILEVEL"}, new string[] {
            "AIGRPID",
            "AIPRID",
            "AILEVEL"}, new string[] {
            "__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>"}, new string[] {
            "__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>"})]
    public static System.Data.DataSet spGetAatrixGroupItemTable(string __paramPRS_AatrixGroupItemTableName, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // This is the same null-bridge guard as the other procedures, and it runs before any
        // collection is allocated.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // The three columns match the attribute lists and the SELECT text in name and order. Any
        // change must be made in all four places.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("AIGRPID");
        selectcolumns.Add("AIPRID");
        selectcolumns.Add("AILEVEL");
        // The table name is the only input. The scan below passes no filter text, so every row of
        // the named table is requested.
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRS_AatrixGroupItemTableName", __paramPRS_AatrixGroupItemTableName);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The count starts at zero, so the null-table branch below returns 0 without any extra
        // code.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // This call has the same shape as the other unfiltered scans. The key string doubles as
        // the table reference, and the read-intent lock action is used for every read in this
        // class.
        datatable = dbconnection.ExecuteScan("__paramPRS_AatrixGroupItemTableName", "", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // A null result skips the block. The caller then gets an empty DataSet and a count of 0,
        // not an exception.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            // Clearing Sort leaves the view in scan order. Nothing in this method orders the rows.
            dataset.Tables[0].DefaultView.Sort = "";
            // The row count of the one added table becomes the out value. With three item rows
            // returned, recordsaffected is 3.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetStateEmployerIds(String __paramPRM_StateEmployerIdsName, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "TGST",
            "TGSEID1",
            "TGSEID2"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetStateEmployerIds(@PRM_StateEmployerIdsName String) AS SE" +
        "LECT TGST, TGSEID1, TGSEID2 FROM @PRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOY" +
        "ER_ID>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetStateEmployerIds [!String:PRM_StateEmployerIdsName:Default:@PRM_State" +
        "EmployerIdsName]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "TGST",
            "TGSEID1",
            "TGSEID2"}, new string[] {
            "TGST",
            "TGSEID1",
            "TGSEID2"}, new string[] {
            "__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>"}, new string[] {
            "__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>"})]
    public static System.Data.DataSet spGetStateEmployerIds(string __paramPRM_StateEmployerIdsName, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // The bridge check happens first, as in every method here, so a null connection never
        // reaches ExecuteScan.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        // A fresh DataSet is built on each call and nothing is cached. Two calls with the same
        // table name run two scans.
        System.Data.DataSet dataset = new System.Data.DataSet();
        // These three columns match the lists in the attributes and the SELECT text, in the same
        // order.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("TGST");
        selectcolumns.Add("TGSEID1");
        selectcolumns.Add("TGSEID2");
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        // Only the table name goes in. Because Hashtable allows null values, a null name is passed
        // through unchecked.
        inputparameters.Add("__paramPRM_StateEmployerIdsName", __paramPRM_StateEmployerIdsName);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The count is zeroed before the scan, so it reads 0 whenever no table comes back.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // There is no filter text, so every row of the named table is requested with read intent.
        datatable = dbconnection.ExecuteScan("__paramPRM_StateEmployerIdsName", "", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        if (datatable != null) {
            // The table joins the new set. Add would throw if the bridge returned a table already
            // owned by another DataSet.
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The out value is the row count of that single table, for example 50 rows giving
            // recordsaffected 50.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetEmployeeTable(String __paramPRM_EmployeeTableName, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetEmployeeTable(@PRM_EmployeeTableName String) AS SELECT E" +
        "MPID, ENAME, EOCCUP, ECNTRY, EADDR1, EADDR2, ECITY, ESTATE, EZIP, EFSTATE, EFZIP, E" +
        "EMAIL, EPHONE, ESSN, ESIN, EPGID, EGEND, EBORN, ERACE, EELECW2, ERES2, EWORK2, EWCC" +
        "D, EFSTAT, EPEX, EPAY, EJOB, EEQ, EUNION, ELOCAL, ECLASS, EDEPT, ECCLASS, ESHIFT, E" +
        "MISC1, EMISC2, EPEN, ETPSICK, EHIRE, EHIREQL, EREHIRE, ETERM, ETRMRES, ELROEDT, ESO" +
        "CCDE, EPYGRSS, EYGROSS, EPYDED, EYDED, EPYNET, EYNET, EPYREGH, EYREGH, EPYOTH, EYOTH" +
        ", EACAXMP, EPOLORG FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "EMPID",
            "ENAME",
            "EOCCUP",
            "ECNTRY",
            "EADDR1",
            "EADDR2",
            "ECITY",
            "ESTATE",
            "EZIP",
            "EFSTATE",
            "EFZIP",
            "EEMAIL",
            "EPHONE",
            "ESSN",
            "ESIN",
            "EPGID",
            "EGEND",
            "EBORN",
            "ERACE",
            "EELECW2",
            "ERES2",
            "EWORK2",
            "EWCCD",
            "EFSTAT",
            "EPEX",
            "EPAY",
            "EJOB",
            "EEQ",
            "EUNION",
            "ELOCAL",
            "ECLASS",
            "EDEPT",
            "ECCLASS",
            "ESHIFT",
            "EMISC1",
            "EMISC2",
            "EPEN",
            "ETPSICK",
            "EHIRE",
            "EHIREQL",
            "EREHIRE",
            "ETERM",
            "ETRMRES",
            "ELROEDT",
            "ESOCCDE",
            "EPYGRSS",
            "EYGROSS",
            "EPYDED",
            "EYDED",
            "EPYNET",
            "EYNET",
            "EPYREGH",
            "EYREGH",
            "EPYOTH",
            "EYOTH",
            "EACAXMP",
            "EPOLORG"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetEmployeeTable [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTab" +
        "leName]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "EMPID",
            "ENAME",
            "EOCCUP",
            "ECNTRY",
            "EADDR1",
            "EADDR2",
            "ECITY",
            "ESTATE",
            "EZIP",
            "EFSTATE",
            "EFZIP",
            "EEMAIL",
            "EPHONE",
            "ESSN",
            "ESIN",
            "EPGID",
            "EGEND",
            "EBORN",
            "ERACE",
            "EELECW2",
            "ERES2",
            "EWORK2",
            "EWCCD",
            "EFSTAT",
            "EPEX",
            "EPAY",
            "EJOB",
            "EEQ",
            "EUNION",
            "ELOCAL",
            "ECLASS",
            "EDEPT",
            "ECCLASS",
            "ESHIFT",
            "EMISC1",
            "EMISC2",
            "EPEN",
            "ETPSICK",
            "EHIRE",
            "EHIREQL",
            "EREHIRE",
            "ETERM",
            "ETRMRES",
            "ELROEDT",
            "ESOCCDE",
            "EPYGRSS",
            "EYGROSS",
            "EPYDED",
            "EYDED",
            "EPYNET",
            "EYNET",
            "EPYREGH",
            "EYREGH",
            "EPYOTH",
            "EYOTH",
            "EACAXMP",
            "EPOLORG"}, new string[] {
            "EMPID",
            "ENAME",
            "EOCCUP",
            "ECNTRY",
            "EADDR1",
            "EADDR2",
            "ECITY",
            "ESTATE",
            "EZIP",
            "EFSTATE",
            "EFZIP",
            "EEMAIL",
            "EPHONE",
            "ESSN",
            "ESIN",
            "EPGID",
            "EGEND",
            "EBORN",
            "ERACE",
            "EELECW2",
            "ERES2",
            "EWORK2",
            "EWCCD",
            "EFSTAT",
            "EPEX",
            "EPAY",
            "EJOB",
            "EEQ",
            "EUNION",
            "ELOCAL",
            "ECLASS",
            "EDEPT",
            "ECCLASS",
            "ESHIFT",
            "EMISC1",
            "EMISC2",
            "EPEN",
            "ETPSICK",
            "EHIRE",
            "EHIREQL",
            "EREHIRE",
            "ETERM",
            "ETRMRES",
            "ELROEDT",
            "ESOCCDE",
            "EPYGRSS",
            "EYGROSS",
            "EPYDED",
            "EYDED",
            "EPYNET",
            "EYNET",
            "EPYREGH",
            "EYREGH",
            "EPYOTH",
            "EYOTH",
            "EACAXMP",
            "EPOLORG"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"})]
    public static System.Data.DataSet spGetEmployeeTable(string __paramPRM_EmployeeTableName, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // The guard matches the other procedures. A null bridge ends the call with "Bad
        // Connection" before the long column list is built.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // The 57 names below must match, in the same order, the columns attribute, both alias
        // lists and the SELECT text. A column added to only one of them leaves the metadata and
        // the scan out of step.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("EMPID");
        selectcolumns.Add("ENAME");
        selectcolumns.Add("EOCCUP");
        selectcolumns.Add("ECNTRY");
        selectcolumns.Add("EADDR1");
        selectcolumns.Add("EADDR2");
        selectcolumns.Add("ECITY");
        selectcolumns.Add("ESTATE");
        selectcolumns.Add("EZIP");
        selectcolumns.Add("EFSTATE");
        selectcolumns.Add("EFZIP");
        selectcolumns.Add("EEMAIL");
        selectcolumns.Add("EPHONE");
        selectcolumns.Add("ESSN");
        selectcolumns.Add("ESIN");
        selectcolumns.Add("EPGID");
        selectcolumns.Add("EGEND");
        selectcolumns.Add("EBORN");
        selectcolumns.Add("ERACE");
        selectcolumns.Add("EELECW2");
        selectcolumns.Add("ERES2");
        selectcolumns.Add("EWORK2");
        selectcolumns.Add("EWCCD");
        selectcolumns.Add("EFSTAT");
        selectcolumns.Add("EPEX");
        selectcolumns.Add("EPAY");
        selectcolumns.Add("EJOB");
        selectcolumns.Add("EEQ");
        selectcolumns.Add("EUNION");
        selectcolumns.Add("ELOCAL");
        selectcolumns.Add("ECLASS");
        selectcolumns.Add("EDEPT");
        selectcolumns.Add("ECCLASS");
        selectcolumns.Add("ESHIFT");
        selectcolumns.Add("EMISC1");
        selectcolumns.Add("EMISC2");
        selectcolumns.Add("EPEN");
        selectcolumns.Add("ETPSICK");
        selectcolumns.Add("EHIRE");
        selectcolumns.Add("EHIREQL");
        selectcolumns.Add("EREHIRE");
        selectcolumns.Add("ETERM");
        selectcolumns.Add("ETRMRES");
        selectcolumns.Add("ELROEDT");
        selectcolumns.Add("ESOCCDE");
        selectcolumns.Add("EPYGRSS");
        selectcolumns.Add("EYGROSS");
        selectcolumns.Add("EPYDED");
        selectcolumns.Add("EYDED");
        selectcolumns.Add("EPYNET");
        selectcolumns.Add("EYNET");
        selectcolumns.Add("EPYREGH");
        selectcolumns.Add("EYREGH");
        selectcolumns.Add("EPYOTH");
        selectcolumns.Add("EYOTH");
        selectcolumns.Add("EACAXMP");
        selectcolumns.Add("EPOLORG");
        // The table name is the single input. No filter is applied, so every employee row in the
        // named table is requested.
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // Assigning zero before the scan keeps the out value at 0 on the null-table path.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The call is unfiltered and read-only, like the other plain table reads, with the key
        // string standing in for the table reference.
        datatable = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", "", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // A null table leaves an empty DataSet and a zero count. A table, even an empty one, is
        // added and counted.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            // The empty Sort keeps the default view in scan order.
            dataset.Tables[0].DefaultView.Sort = "";
            // The row count of the returned table becomes the out value, for example 40 employees
            // giving 40.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetEmployeeNewHires(String __paramPRM_EmployeeTableName, String __paramstartDate, String __paramendDate, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "EMPID"}, new string[] {
            "EMPID"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetEmployeeNewHires [!String:PRM_EmployeeTableName:Default:@PRM_Employee" +
        "TableName], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDa" +
        "te]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "EMPID"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetEmployeeNewHires(@PRM_EmployeeTableName String, @startD" +
        "ate String, @endDate String) AS SELECT EMPID FROM @PRM_EmployeeTableName<PRM_MASTER" +
        "_EMPLOYEE> WHERE EHIRE >= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate " +
        "AND EREHIRE <= @endDate")]
    public static System.Data.DataSet spGetEmployeeNewHires(string __paramPRM_EmployeeTableName, string __paramstartDate, string __paramendDate, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // The same null-bridge guard runs before the three inputs are stored.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // Only EMPID is read, so each returned row identifies an employee and carries nothing
        // else. The list matches the single-column attributes.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("EMPID");
        // Three distinct keys are stored, so Add never collides. The start and end bounds are
        // strings passed exactly as given, with no parsing or format check in this method.
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
        inputparameters.Add("__paramstartDate", __paramstartDate);
        inputparameters.Add("__paramendDate", __paramendDate);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The count starts at zero so a null scan result still reports 0.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The filter is the SELECT's WHERE clause with each @name replaced by its __param key, so
        // every placeholder must be spelled like its Hashtable key. Read with the usual
        // AND-before-OR precedence, an employee qualifies when EHIRE or EREHIRE lies between the
        // two bounds, both ends inclusive. For example, someone hired before the range but rehired
        // inside it is returned.
        datatable = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", " EHIRE >= __paramstartDate   AND   EHIRE <= __paramendDate   OR   EREHIRE >= __param" +
                "startDate   AND   EREHIRE <= __paramendDate ", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // Without a table, the caller gets an empty DataSet and 0. Otherwise the single table is
        // added and counted.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The out value is the number of matching employee IDs, for example 4 qualifying rows
            // giving 4.
            recordsaffected = dataset.Tables[0].Rows.Count;
        }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetEmployeeNewHiresForState(String __paramPRM_EmployeeTableName, String __paramreportingState, String __paramstartDate, String __paramendDate, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "EMPID"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetEmployeeNewHiresForState [!String:PRM_EmployeeTableName:Default:@PRM_" +
        "EmployeeTableName], [!String:reportingState:Default:@reportingState], [!String:start" +
        "Date:Default:@startDate], [!String:endDate:Default:@endDate]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "EMPID"}, new string[] {
            "EMPID"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"}, new string[] {
            "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetEmployeeNewHiresForState(@PRM_EmployeeTableName String, " +
        "@reportingState String, @startDate String, @endDate String) AS SELECT EMPID FROM @P" +
        "RM_EmployeeTableName<PRM_MASTER_EMPLOYEE> WHERE EWORK2 = @reportingState AND EHIRE " +
        ">= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate AND EREHIRE <= @endDate")]
    public static System.Data.DataSet spGetEmployeeNewHiresForState(string __paramPRM_EmployeeTableName, string __paramreportingState, string __paramstartDate, string __paramendDate, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // This is the null-connection guard shared by every procedure in this class.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // As in the previous method, only EMPID is requested, matching the single column in the
        // attributes.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("EMPID");
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
        // The reporting state is stored under its own key and compared with EWORK2 in the filter
        // text below.
        inputparameters.Add("__paramreportingState", __paramreportingState);
        // Both bounds are strings passed through unchanged. This method does not validate their
        // format or check that start comes before end.
        inputparameters.Add("__paramstartDate", __paramstartDate);
        inputparameters.Add("__paramendDate", __paramendDate);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The out value is preset to 0 for the case where the scan returns no table.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The filter is the SELECT's WHERE clause with each @name swapped for its __param key. An
        // EWORK2 test on the reporting state is placed ahead of the same hire and rehire range
        // tests used by the method above. The placeholders and the Hashtable keys must stay
        // spelled the same.
        datatable = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", " EWORK2 = __paramreportingState   AND   EHIRE >= __paramstartDate   AND   EHIRE <= __par" +
                "amendDate   OR   EREHIRE >= __paramstartDate   AND   EREHIRE <= __paramendDate ", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // A returned table is wrapped and counted. Otherwise the empty set and 0 go back.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The number of returned employee IDs becomes recordsaffected.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetEmployeeACAAllocHours(String __paramPRM_ACAAllocHoursTableName, String __parampayrollYear, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "*"}, new string[] {
            "*"}, new string[] {
            "__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>"}, new string[] {
            "__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetEmployeeACAAllocHours [!String:PRM_ACAAllocHoursTableName:Default:@PRM" +
        "_ACAAllocHoursTableName], [!String:payrollYear:Default:@payrollYear]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetEmployeeACAAllocHours(@PRM_ACAAllocHoursTableName Strin" +
        "g, @payrollYear String) AS SELECT * FROM @PRM_ACAAllocHoursTableName<PRM_MASTER_EMPLO" +
        "YEE_ACA_ALLOC_HOURS> WHERE ACPRYR = @payrollYear")]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "*"})]
    public static System.Data.DataSet spGetEmployeeACAAllocHours(string __paramPRM_ACAAllocHoursTableName, string __parampayrollYear, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // A null bridge fails fast, as in the other procedures.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // The column list is left empty, the one difference from the procedures that name their
        // columns, and it goes with the "*" in this method's attributes. Which columns come back
        // is decided by the bridge.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRM_ACAAllocHoursTableName", __paramPRM_ACAAllocHoursTableName);
        // The payroll year is a string key compared with ACPRYR. No numeric conversion takes place
        // here.
        inputparameters.Add("__parampayrollYear", __parampayrollYear);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // Zeroing the count first covers the path where no table is returned.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The filter keeps only rows whose ACPRYR equals the given year, with the placeholder
        // spelled exactly like the Hashtable key.
        datatable = dbconnection.ExecuteScan("__paramPRM_ACAAllocHoursTableName", " ACPRYR = __parampayrollYear ", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // A null table means an empty DataSet and a count of 0.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The out value is the number of matching rows, for example 25 allocation rows giving
            // 25.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetEmployeeACADependents(String __paramPRM_ACADependentsTableName, String __parampayrollYear, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetEmployeeACADependents(@PRM_ACADependentsTableName String" +
        ", @payrollYear String) AS SELECT * FROM @PRM_ACADependentsTableName<PRM_MASTER_EMPLO" +
        "YEE_ACA_DEPENDENT> WHERE DPPRYR = @payrollYear")]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "*"}, new string[] {
            "*"}, new string[] {
            "__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>"}, new string[] {
            "__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "*"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetEmployeeACADependents [!String:PRM_ACADependentsTableName:Default:@PRM" +
        "_ACADependentsTableName], [!String:payrollYear:Default:@payrollYear]")]
    public static System.Data.DataSet spGetEmployeeACADependents(string __paramPRM_ACADependentsTableName, string __parampayrollYear, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // This is the same guard as the other procedures, run before any collection is allocated.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // The empty column list pairs with the "*" in the attributes, so no column names have to
        // be kept in sync for this method.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRM_ACADependentsTableName", __paramPRM_ACADependentsTableName);
        // The year arrives as a string and is matched against DPPRYR. No conversion happens here.
        inputparameters.Add("__parampayrollYear", __parampayrollYear);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The preset zero is what a caller sees when the scan yields no table.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // The filter keeps only rows whose DPPRYR equals the given year. It differs from the
        // allocation-hours scan only in the table key and the year column.
        datatable = dbconnection.ExecuteScan("__paramPRM_ACADependentsTableName", " DPPRYR = __parampayrollYear ", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // The table, if any, is added to the fresh set. Otherwise the set stays empty.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The row count of the dependents table becomes recordsaffected, for example 6
            // dependent rows giving 6.
            recordsaffected = dataset.Tables[0].Rows.Count;
            }
        return dataset;
        }
    /// <summary>
    /// Data that was sorted
    /// </summary>
    /// <returns> spGetFilteredCurrentCheckTaxTable(String __paramPRT_CUR_CheckTaxTableName, String __paramEmpId, Int16 __paramLevel, String __paramState, String __paramExcludeTax, String __paramPP_Start, String __paramPP_End, IDataBridge dbconnection, out Int32 recordsaffected); </returns>
    [Sage.LiveCode.CodeSpace.StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
    [Sage.LiveCode.CodeSpace.StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredP" +
        "rocedures;spGetFilteredCurrentCheckTaxTable [!String:PRT_CUR_CheckTaxTableName:Defau" +
        "lt:@PRT_CUR_CheckTaxTableName], [!String:EmpId:Default:@EmpId], [!Int16:Level:Default" +
        ":@Level], [!String:State:Default:@State], [!String:ExcludeTax:Default:@ExcludeTax], " +
        "[!String:PP_Start:Default:@PP_Start], [!String:PP_End:Default:@PP_End]")]
    [Sage.LiveCode.CodeSpace.StoredProcedureColumnsAttribute(new string[] {
            "CTEMPID",
            "CTPEDT",
            "CTTXID",
            "CTLEV",
            "CTSUBJ",
            "CTRESST"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureAliasInformationAttribute(new string[] {
            "CTEMPID",
            "CTPEDT",
            "CTTXID",
            "CTLEV",
            "CTSUBJ",
            "CTRESST"}, new string[] {
            "CTEMPID",
            "CTPEDT",
            "CTTXID",
            "CTLEV",
            "CTSUBJ",
            "CTRESST"}, new string[] {
            "__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"}, new string[] {
            "__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"})]
    [Sage.LiveCode.CodeSpace.StoredProcedureOriginalQueryAttribute("CREATE PROCEDURE spGetFilteredCurrentCheckTaxTable(@PRT_CUR_CheckTaxTableName S" +
        "tring, @EmpId String, @Level System.Int16, @State String, @ExcludeTax String, @PP_S" +
        "tart String, @PP_End String) AS SELECT CTEMPID, CTPEDT, CTTXID, CTLEV, CTSUBJ, CTRESST " +
        "FROM @PRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX> WHERE CTEMPID = @EmpId AND CTL" +
        "EV = @Level AND CTRESST = @State AND CTPEDT >= @PP_Start AND CTPEDT <= @PP_End AND C" +
        "TTXID <> @ExcludeTax")]
    public static System.Data.DataSet spGetFilteredCurrentCheckTaxTable(string __paramPRT_CUR_CheckTaxTableName, string __paramEmpId, short __paramLevel, string __paramState, string __paramExcludeTax, string __paramPP_Start, string __paramPP_End, Sage.LiveCode.CodeSpace.IDataBridge dbconnection, out int recordsaffected) {
        // This guard runs before the seven inputs are stored, so a null bridge costs nothing
        // beyond the exception.
        if (dbconnection == null) {
            throw new Sage.LiveCode.CodeSpace.StoredProcedureException("Bad Connection");
        }
        System.Data.DataSet dataset = new System.Data.DataSet();
        // The six columns match the columns attribute, both alias lists and the SELECT text, in
        // the same order.
        System.Collections.Specialized.StringCollection selectcolumns = new System.Collections.Specialized.StringCollection();
        selectcolumns.Add("CTEMPID");
        selectcolumns.Add("CTPEDT");
        selectcolumns.Add("CTTXID");
        selectcolumns.Add("CTLEV");
        selectcolumns.Add("CTSUBJ");
        selectcolumns.Add("CTRESST");
        System.Collections.Hashtable inputparameters = new System.Collections.Hashtable();
        inputparameters.Add("__paramPRT_CUR_CheckTaxTableName", __paramPRT_CUR_CheckTaxTableName);
        inputparameters.Add("__paramEmpId", __paramEmpId);
        // The level is boxed as a short, the only input in this class that is not a string. That
        // matches the Int16 type in the call attribute and the CTLEV comparison in the filter.
        inputparameters.Add("__paramLevel", __paramLevel);
        inputparameters.Add("__paramState", __paramState);
        // Rows whose CTTXID equals this value are dropped by the "<>" test in the filter. Every
        // other tax ID for the employee passes.
        inputparameters.Add("__paramExcludeTax", __paramExcludeTax);
        inputparameters.Add("__paramPP_Start", __paramPP_Start);
        inputparameters.Add("__paramPP_End", __paramPP_End);
        System.Collections.Hashtable outputparameters = new System.Collections.Hashtable();
        System.Collections.Hashtable aliascolumns = new System.Collections.Hashtable();
        // The out value starts at zero, so a null scan result reports 0.
        recordsaffected = 0;
        System.Data.DataTable datatable = null;
        // All six conditions are joined by AND. A row must match the employee, the level and the
        // resident state, have CTPEDT between PP_Start and PP_End inclusive, and carry a tax ID
        // other than ExcludeTax. For example, if the employee has two taxes in that period and one
        // equals ExcludeTax, one row is returned and recordsaffected is 1.
        datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTaxTableName", " CTEMPID = __paramEmpId   AND   CTLEV = __paramLevel   AND   CTRESST = __paramState" +
                "   AND   CTPEDT >= __paramPP_Start   AND   CTPEDT <= __paramPP_End   AND   CTTXID <> __" +
                "paramExcludeTax ", inputparameters, outputparameters, selectcolumns, aliascolumns, Sage.LiveCode.CodeSpace.LockAction.intenttoread, "");
        // A null table leaves the set empty and the count at 0. A returned table is added as the
        // only one.
        if (datatable != null) {
            dataset.Tables.Add(datatable);
            dataset.Tables[0].DefaultView.Sort = "";
            // The out value is the number of matching rows in that single table.
            recordsaffected = dataset.Tables[0].Rows.Count;
        }
        return dataset;
    }
}
}
