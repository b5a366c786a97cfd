/*
 * Reads payroll check, tax, deduction, fringe, pay, distribution and time tables through one
 * IDataBridge scan per method, returning the rows in a new DataSet and their count through the out
 * parameter. Every method runs the same steps: reject a null bridge, list the wanted columns, bind
 * the caller's strings under keys that the scan's table and filter arguments refer to, scan once
 * with empty join and view bindings and no lock action, then wrap, sort and count the result. All
 * methods but spGetStateAndLocalTaxes take the table name as a string argument rather than naming
 * a fixed table. The methods share no state, since each call builds its own collections, so they
 * can be called in any order.
 */
using System;
using Sage.LiveCode.CodeSpace;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;


namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// The attributes hold this method's query text, table key, 14 column names and alias
		/// lists, but the body never reads them, so adding or dropping a column means changing both
		/// the attribute lists and the column collection below to keep them matching.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"CKEMPID","CKDATE","CKPEDT","CKCSEQ","CKSTAT","CKEIHRS","CKPERS","CKREGH","CKOTH","CKGROSS","CKNET","CKDED","CKDAYS","CKWEEKS"},new string []{"CKEMPID","CKDATE","CKPEDT","CKCSEQ","CKSTAT","CKEIHRS","CKPERS","CKREGH","CKOTH","CKGROSS","CKNET","CKDED","CKDAYS","CKWEEKS"},new string []{"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"},new string []{"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"})]
		[StoredProcedureTableName("__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTable [!String:PRT_CUR_CheckTableName:Default:@PRT_CUR_CheckTableName], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
		[StoredProcedureColumns(new string [] {"CKEMPID","CKDATE","CKPEDT","CKCSEQ","CKSTAT","CKEIHRS","CKPERS","CKREGH","CKOTH","CKGROSS","CKNET","CKDED","CKDAYS","CKWEEKS"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckTable(@PRT_CUR_CheckTableName String, @startDate String, @endDate String) AS SELECT CKEMPID, CKDATE, CKPEDT, CKCSEQ, CKSTAT, CKEIHRS, CKPERS, CKREGH, CKOTH, CKGROSS, CKNET, CKDED, CKDAYS, CKWEEKS FROM @PRT_CUR_CheckTableName<PRT_CURRENT_CHECK> WHERE CKDATE >=  @startDate and CKDATE <= @endDate ORDER BY CKDATE")]
		// parameters : System.String @PRT_CUR_CheckTableName, System.String @startDate, System.String @endDate
		public static DataSet spGetCurrentCheckTable(string __paramPRT_CUR_CheckTableName, string __paramstartDate, string __paramendDate, IDataBridge dbconnection,out int recordsaffected)
		{
			// A null bridge throws before anything else runs, so on this path the caller gets a
			// StoredProcedureException and no DataSet or row count.
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			// The names go in the same order as the StoredProcedureColumns attribute, CKEMPID
			// first and CKWEEKS last, 14 in all.
			StringCollection __selectfilterCollection = new StringCollection();
			 __selectfilterCollection.Add("CKEMPID");
			 __selectfilterCollection.Add("CKDATE");
			 __selectfilterCollection.Add("CKPEDT");
			 __selectfilterCollection.Add("CKCSEQ");
			 __selectfilterCollection.Add("CKSTAT");
			 __selectfilterCollection.Add("CKEIHRS");
			 __selectfilterCollection.Add("CKPERS");
			 __selectfilterCollection.Add("CKREGH");
			 __selectfilterCollection.Add("CKOTH");
			 __selectfilterCollection.Add("CKGROSS");
			 __selectfilterCollection.Add("CKNET");
			 __selectfilterCollection.Add("CKDED");
			 __selectfilterCollection.Add("CKDAYS");
			 __selectfilterCollection.Add("CKWEEKS");
			// Each key must match, character for character, the token used in the scan's table
			// argument or filter text; Hashtable.Add throws on a repeated key, so each key is
			// added once.
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_CheckTableName",__paramPRT_CUR_CheckTableName);
			 __parameterbindings.Add("__paramstartDate",__paramstartDate);
			 __parameterbindings.Add("__paramendDate",__paramendDate);
			// Both tables stay empty because the query reads one table with no joins or views.
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			// The count is set before the scan so the out parameter still holds 0 if the scan
			// returns null.
			recordsaffected = 0;
			DataTable datatable = null;
			// The first argument is the binding key, not a table name, and the filter names both
			// date keys with >= and <=, so with a start of A and an end of B it asks for rows
			// where CKDATE is from A through B, ends included; the dates are strings. The last
			// argument passes CKDATE, the column the query attribute orders by.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTableName", " CKDATE >= __paramstartDate   AND   CKDATE <= __paramendDate ", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "CKDATE");
			// A null result leaves the DataSet with no tables and the count at 0, so callers must
			// check Tables.Count before reading Tables[0].
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 // Sort orders only the DefaultView; the Rows collection keeps the order the scan
			 // delivered, so code that loops over Rows instead of the view doesn't see this
			 // ordering.
			 dataset.Tables[0].DefaultView.Sort = "CKDATE";

				 // The count is the number of rows read, not rows changed: a scan that yields 12
				 // checks sets it to 12.
				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}


		/// <summary>
		/// Unlike spGetCurrentCheckTable, this takes one date, matches it against CKPEDT instead of
		/// CKDATE, and asks for every column.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"},new string []{"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckTableDOL(@PRT_CUR_CheckTableName String, @endDate String) AS SELECT * FROM @PRT_CUR_CheckTableName<PRT_CURRENT_CHECK> WHERE CKPEDT = @endDate ORDER BY CKDATE")]
		[StoredProcedureTableName("__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTableDOL [!String:PRT_CUR_CheckTableName:Default:@PRT_CUR_CheckTableName], [!String:endDate:Default:@endDate]")]
		[StoredProcedureColumns(new string [] {"*"})]
		// parameters : System.String @PRT_CUR_CheckTableName, System.String @endDate
		public static DataSet spGetCurrentCheckTableDOL(string __paramPRT_CUR_CheckTableName, string __paramendDate, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			// The collection is left empty, matching the "*" column list in the attributes, so the
			// columns come from whatever table the scan returns.
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_CheckTableName",__paramPRT_CUR_CheckTableName);
			 __parameterbindings.Add("__paramendDate",__paramendDate);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The filter tests CKPEDT for equality with the end-date key, so only rows whose
			// stored CKPEDT string equals the argument exactly come back; CKDATE is still passed
			// as the last argument even though the filter doesn't use it.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTableName", " CKPEDT = __paramendDate ", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "CKDATE");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 // Within one CKPEDT value, the view then lists the checks by CKDATE.
			 dataset.Tables[0].DefaultView.Sort = "CKDATE";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads the whole tax table bound to the name argument, with no filter, and asks for
		/// 11 named columns.
		/// </summary>
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckTaxTable(@PRT_CUR_CheckTaxTableName String) AS SELECT CTEMPID, CTPEDT, CTCSEQ, CTTXID, CTTXBL, CTLEV, CTAMT, CTSUBJ, CTSUIH, CTSUIW, CTRESST FROM @PRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
		[StoredProcedureColumns(new string [] {"CTEMPID","CTPEDT","CTCSEQ","CTTXID","CTTXBL","CTLEV","CTAMT","CTSUBJ","CTSUIH","CTSUIW","CTRESST"})]
		[StoredProcedureTableName("__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTaxTable [!String:PRT_CUR_CheckTaxTableName:Default:@PRT_CUR_CheckTaxTableName]")]
		[StoredProcedureAliasInformation(new string []{"CTEMPID","CTPEDT","CTCSEQ","CTTXID","CTTXBL","CTLEV","CTAMT","CTSUBJ","CTSUIH","CTSUIW","CTRESST"},new string []{"CTEMPID","CTPEDT","CTCSEQ","CTTXID","CTTXBL","CTLEV","CTAMT","CTSUBJ","CTSUIH","CTSUIW","CTRESST"},new string []{"__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"},new string []{"__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"})]
		// parameters : System.String @PRT_CUR_CheckTaxTableName
		public static DataSet spGetCurrentCheckTaxTable(string __paramPRT_CUR_CheckTaxTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			 // These 11 names follow the order of the StoredProcedureColumns attribute, CTEMPID
			 // first and CTRESST last.
			 __selectfilterCollection.Add("CTEMPID");
			 __selectfilterCollection.Add("CTPEDT");
			 __selectfilterCollection.Add("CTCSEQ");
			 __selectfilterCollection.Add("CTTXID");
			 __selectfilterCollection.Add("CTTXBL");
			 __selectfilterCollection.Add("CTLEV");
			 __selectfilterCollection.Add("CTAMT");
			 __selectfilterCollection.Add("CTSUBJ");
			 __selectfilterCollection.Add("CTSUIH");
			 __selectfilterCollection.Add("CTSUIW");
			 __selectfilterCollection.Add("CTRESST");
			Hashtable __parameterbindings = new Hashtable();
			 // The only binding is the table name, because the empty filter text below names no
			 // other key.
			 __parameterbindings.Add("__paramPRT_CUR_CheckTaxTableName",__paramPRT_CUR_CheckTaxTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The empty filter and empty last argument ask for every row of the bound table with
			// no ordering column.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTaxTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 // An empty Sort string leaves the view in the same order as Rows.
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads the deduction table bound to the name argument, with no filter, and asks for
		/// 4 columns: employee, deduction id, period end and amount.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"CDEMPID","CDDEDID","CDPEDT","CDAMT"},new string []{"CDEMPID","CDDEDID","CDPEDT","CDAMT"},new string []{"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"},new string []{"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"})]
		[StoredProcedureColumns(new string [] {"CDEMPID","CDDEDID","CDPEDT","CDAMT"})]
		[StoredProcedureTableName("__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckDeductTable [!String:PRT_CUR_CheckDeductTableName:Default:@PRT_CUR_CheckDeductTableName]")]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckDeductTable(@PRT_CUR_CheckDeductTableName String) AS SELECT CDEMPID, CDDEDID, CDPEDT, CDAMT FROM @PRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		// parameters : System.String @PRT_CUR_CheckDeductTableName
		public static DataSet spGetCurrentCheckDeductTable(string __paramPRT_CUR_CheckDeductTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			 // The 4 names follow the attribute order, CDEMPID first and CDAMT last.
			 __selectfilterCollection.Add("CDEMPID");
			 __selectfilterCollection.Add("CDDEDID");
			 __selectfilterCollection.Add("CDPEDT");
			 __selectfilterCollection.Add("CDAMT");
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_CheckDeductTableName",__paramPRT_CUR_CheckDeductTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// As in the tax method, the empty filter returns every row of the bound table and no
			// ordering column is named.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckDeductTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 // With no filter, the count is the size of the whole bound deduction table, or 0
				 // if the scan returned null.
				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads the fringe table bound to the name argument, with no filter, and asks for 5
		/// columns.
		/// </summary>
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckFringeTable(@PRT_CUR_CheckFringeTableName String) AS SELECT CFEMPID, CFPEDT, CFCSEQ, CFFRGID, CFAMT FROM @PRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		[StoredProcedureAliasInformation(new string []{"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"},new string []{"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"},new string []{"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"},new string []{"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"})]
		[StoredProcedureColumns(new string [] {"CFEMPID","CFPEDT","CFCSEQ","CFFRGID","CFAMT"})]
		[StoredProcedureTableName("__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckFringeTable [!String:PRT_CUR_CheckFringeTableName:Default:@PRT_CUR_CheckFringeTableName]")]
		// parameters : System.String @PRT_CUR_CheckFringeTableName
		public static DataSet spGetCurrentCheckFringeTable(string __paramPRT_CUR_CheckFringeTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			 // The 5 names follow the attribute order, CFEMPID first and CFAMT last.
			 __selectfilterCollection.Add("CFEMPID");
			 __selectfilterCollection.Add("CFPEDT");
			 __selectfilterCollection.Add("CFCSEQ");
			 __selectfilterCollection.Add("CFFRGID");
			 __selectfilterCollection.Add("CFAMT");
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_CheckFringeTableName",__paramPRT_CUR_CheckFringeTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The scan gets only the table key, so every fringe row of the bound table comes back
			// unsorted.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckFringeTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads every column and row of the pay table bound to the name argument, so the
		/// DataSet's columns are whatever that table holds.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"},new string []{"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"})]
		[StoredProcedureTableName("__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckPayTable [!String:PRT_CUR_CheckPayTableName:Default:@PRT_CUR_CheckPayTableName]")]
		[StoredProcedureColumns(new string [] {"*"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentCheckPayTable(@PRT_CUR_CheckPayTableName String) AS SELECT * FROM @PRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		// parameters : System.String @PRT_CUR_CheckPayTableName
		public static DataSet spGetCurrentCheckPayTable(string __paramPRT_CUR_CheckPayTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			// The collection is left empty, matching the "*" column list in the attributes.
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_CheckPayTableName",__paramPRT_CUR_CheckPayTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The empty filter and empty last argument ask for the whole table with no ordering
			// column.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckPayTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This filters the distribution table by DDPEDT equal to the end-date argument and asks
		/// for every column; unlike the check variant, no ordering column is passed.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"},new string []{"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentDailyDistTableDOL(@PRT_CUR_DailyDistTableName String, @endDate String) AS SELECT * FROM @PRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST> WHERE DDPEDT = @endDate")]
		[StoredProcedureTableName("__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentDailyDistTableDOL [!String:PRT_CUR_DailyDistTableName:Default:@PRT_CUR_DailyDistTableName], [!String:endDate:Default:@endDate]")]
		[StoredProcedureColumns(new string [] {"*"})]
		// parameters : System.String @PRT_CUR_DailyDistTableName, System.String @endDate
		public static DataSet spGetCurrentDailyDistTableDOL(string __paramPRT_CUR_DailyDistTableName, string __paramendDate, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 // Two keys are bound: the table key for the first scan argument and the end-date key
			 // named in the filter text.
			 __parameterbindings.Add("__paramPRT_CUR_DailyDistTableName",__paramPRT_CUR_DailyDistTableName);
			 __parameterbindings.Add("__paramendDate",__paramendDate);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The equality test keeps only rows whose DDPEDT string is exactly the end-date
			// argument; an argument in another format matches no rows and gives a count of 0.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_DailyDistTableName", " DDPEDT = __paramendDate ", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 // The view stays unsorted, so rows keep the order the scan returned them in.
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// Despite sharing the DOL suffix with the two filtered methods, this takes no date and
		/// reads every row and column of the time table bound to the name argument.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"},new string []{"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"})]
		[StoredProcedureTableName("__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentTimeTableDOL [!String:PRT_CUR_TimeTableName:Default:@PRT_CUR_TimeTableName]")]
		[StoredProcedureColumns(new string [] {"*"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetCurrentTimeTableDOL(@PRT_CUR_TimeTableName String) AS SELECT * FROM @PRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		// parameters : System.String @PRT_CUR_TimeTableName
		public static DataSet spGetCurrentTimeTableDOL(string __paramPRT_CUR_TimeTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_CUR_TimeTableName",__paramPRT_CUR_TimeTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// Only the table key is bound, and the empty filter applies no date limit.
			datatable = dbconnection.ExecuteScan("__paramPRT_CUR_TimeTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads every row and column of the history check table bound to the name argument;
		/// it differs from the current-check methods in having no date filter and no CKDATE
		/// ordering.
		/// </summary>
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetHistoryCheckTable(@PRT_HIST_CheckTableName String) AS SELECT * FROM @PRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		[StoredProcedureTableName("__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTable [!String:PRT_HIST_CheckTableName:Default:@PRT_HIST_CheckTableName]")]
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"},new string []{"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"})]
		[StoredProcedureColumns(new string [] {"*"})]
		// parameters : System.String @PRT_HIST_CheckTableName
		public static DataSet spGetHistoryCheckTable(string __paramPRT_HIST_CheckTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 // The key string must match the first scan argument exactly, or the table name can't
			 // be resolved from the bindings.
			 __parameterbindings.Add("__paramPRT_HIST_CheckTableName",__paramPRT_HIST_CheckTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The empty filter and empty last argument ask for the whole history table with no
			// ordering column.
			datatable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads every row and column of the history tax table bound to the name argument, in
		/// the same way as spGetHistoryCheckTable.
		/// </summary>
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"},new string []{"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"})]
		[StoredProcedureTableName("__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTaxTable [!String:PRT_HIST_CheckTaxTableName:Default:@PRT_HIST_CheckTaxTableName]")]
		[StoredProcedureColumns(new string [] {"*"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetHistoryCheckTaxTable(@PRT_HIST_CheckTaxTableName String) AS SELECT * FROM @PRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		// parameters : System.String @PRT_HIST_CheckTaxTableName
		public static DataSet spGetHistoryCheckTaxTable(string __paramPRT_HIST_CheckTaxTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_HIST_CheckTaxTableName",__paramPRT_HIST_CheckTaxTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The empty filter returns the whole bound table with no ordering column.
			datatable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTaxTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This reads every row and column of the history pay table bound to the name argument, in
		/// the same way as the other history methods.
		/// </summary>
		[StoredProcedureColumns(new string [] {"*"})]
		[StoredProcedureTableName("__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckPayTable [!String:PRT_HIST_CheckPayTableName:Default:@PRT_HIST_CheckPayTableName]")]
		[StoredProcedureAliasInformation(new string []{"*"},new string []{"*"},new string []{"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"},new string []{"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetHistoryCheckPayTable(@PRT_HIST_CheckPayTableName String) AS SELECT * FROM @PRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		// parameters : System.String @PRT_HIST_CheckPayTableName
		public static DataSet spGetHistoryCheckPayTable(string __paramPRT_HIST_CheckPayTableName, IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			Hashtable __parameterbindings = new Hashtable();
			 __parameterbindings.Add("__paramPRT_HIST_CheckPayTableName",__paramPRT_HIST_CheckPayTableName);
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The empty filter returns the whole bound table with no ordering column.
			datatable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckPayTableName", "", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 // The count equals the rows in the whole history pay table, or 0 if the scan
				 // returned null.
				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

		/// <summary>
		/// This is the only method here with a fixed table and no caller arguments besides the
		/// bridge and the count; it returns 3 columns for rows whose TXLEV is 2 or 3.
		/// </summary>
		[StoredProcedureColumns(new string [] {"TXID","TXDESC","TXLEV"})]
		[StoredProcedureOriginalQuery(@"CREATE PROCEDURE spGetStateAndLocalTaxes() AS SELECT TXID, TXDESC, TXLEV FROM PRX_TAX_TAX WHERE TXLEV = 2 OR TXLEV = 3")]
		[StoredProcedureTableName("PRX_TAX_TAX")]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetStateAndLocalTaxes ")]
		[StoredProcedureAliasInformation(new string []{"TXID","TXDESC","TXLEV"},new string []{"TXID","TXDESC","TXLEV"},new string []{"PRX_TAX_TAX"},new string []{"PRX_TAX_TAX"})]
		public static DataSet spGetStateAndLocalTaxes(IDataBridge dbconnection,out int recordsaffected)
		{
			if (dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			DataSet dataset = new DataSet();
			StringCollection __selectfilterCollection = new StringCollection();
			 // The 3 names follow the attribute order: TXID, TXDESC, TXLEV.
			 __selectfilterCollection.Add("TXID");
			 __selectfilterCollection.Add("TXDESC");
			 __selectfilterCollection.Add("TXLEV");
			// The parameter bindings stay empty because both the table name and the filter values
			// are literals.
			Hashtable __parameterbindings = new Hashtable();
			Hashtable __joinBindings = new Hashtable();
			Hashtable __viewbindings = new Hashtable();
			recordsaffected = 0;
			DataTable datatable = null;
			// The filter keeps a row whose TXLEV is 2 or 3 and drops one whose TXLEV is 1 or 4;
			// the table is named directly, not through a binding key.
			datatable = dbconnection.ExecuteScan("PRX_TAX_TAX", " TXLEV = 2   OR   TXLEV = 3 ", __parameterbindings, __joinBindings, __selectfilterCollection, __viewbindings, LockAction.None, "");
			if (datatable!=null)
			{
			 dataset.Tables.Add(datatable);
			 dataset.Tables[0].DefaultView.Sort = "";

				 // The count covers only the rows that passed the TXLEV filter, not the whole tax
				 // table.
				 recordsaffected = dataset.Tables[0].Rows.Count;
			}
			return dataset;
		}

	}
}
