/*
 * Wraps five payroll lookups as static methods, each stated as a SQL procedure in its attributes,
 * and each runs one filtered scan through an IDataBridge and returns the rows in a DataSet. Each
 * method checks the connection, lists the columns to select, puts every argument into a Hashtable
 * keyed by its parameter name, and passes a filter that refers to those keys. The table argument
 * is passed the same way, by its key. A returned table becomes the DataSet's only table and its
 * row count goes to recordsaffected, which stays 0 when the scan gives null. Only the self-insured
 * count then hands the DataSet to Aggregates.COUNT, which replaces it with a one-row count.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using Sage.LiveCode.CodeSpace;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Counts employees whose ACSLFIN is 1 for the given payroll year. The caller gets back one
		/// table with a single int column COUNT_RESULTS, not the EMPID rows, while recordsaffected
		/// holds the number of rows scanned. For example, 7 matching rows give COUNT_RESULTS 7 and
		/// recordsaffected 7.
		/// </summary>
		[StoredProcedureAliasInformation(
			new string[] {"EMPID"},
			new string[] {"EMPID"},
			new string[] {"__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>"},
			new string[] { "__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>" }
		)]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSelfInsuredEmployeesCount [!String:PRM_ACAAllocHoursTableName:Default:@PRM_ACAAllocHoursTableName], [!String:payrollYear:Default:@payrollYear]")]
    	[StoredProcedureColumns ("EMPID")]
    	[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSelfInsuredEmployeesCount(@PRM_ACAAllocHoursTableName String, @payrollYear String) AS SELECT Count(EMPID) FROM @PRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS> WHERE ACSLFIN = 1 and ACPRYR = @payrollYear")]
    	[StoredProcedureTableName ("__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>")]
 		public static DataSet spGetSelfInsuredEmployeesCount (string __paramPRM_ACAAllocHoursTableName, string __parampayrollYear, IDataBridge dbconnection, out int recordsaffected)
        {
		  // A null bridge is rejected before recordsaffected is set, so the caller sees only the
		  // exception.
		  if (dbconnection == null) 
		  {
			throw new StoredProcedureException("Bad Connection");
		  }

			DataSet results = new DataSet();
			StringCollection columnToSelect = new StringCollection();
			columnToSelect.Add ("EMPID");

			Hashtable dataParams = new Hashtable();
			// These keys are the same strings that the filter text and the table argument below
			// use, so they have to be changed together.
			dataParams.Add ("__paramPRM_ACAAllocHoursTableName", __paramPRM_ACAAllocHoursTableName);
			dataParams.Add ("__parampayrollYear", __parampayrollYear);
			// basicParams and info are passed to ExecuteScan empty.
			Hashtable basicParams = new Hashtable();
			Hashtable info = new Hashtable ();
			recordsaffected = 0;
			
			DataTable temp = null;
			// The table is named by its key, not by its value, and the payroll year is compared as
			// the string passed in. LockAction.None is passed as the lock action.
			temp = dbconnection.ExecuteScan("__paramPRM_ACAAllocHoursTableName", " ACSLFIN = 1   AND   ACPRYR = __parampayrollYear ", dataParams, basicParams, columnToSelect, info, LockAction.None, "");
			if (temp != null)
			{
				results.Tables.Add(temp);
				// An empty sort string gives the default view no sort order, so it follows the
				// table's own row order.
				results.Tables[0].DefaultView.Sort = "";
				recordsaffected = results.Tables[0].Rows.Count;
			}
               
               // This also runs when the scan returned null: with no tables, COUNT still adds a
               // table holding 0, so the caller gets one COUNT_RESULTS row in every case.
               Sage.LiveCode.CodeSpace.Aggregates.COUNT(results);
            return results;
        }

        /// <summary>
        /// Returns the GSHRS rows for one pay group without any aggregate, so a group that matches
        /// several rows yields all of them and recordsaffected tells how many there were.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemSalaryHoursForPayGroup [!String:PRS_SystemPayGroupTableName:Default:@PRS_SystemPayGroupTableName], [!String:payGroupId:Default:@payGroupId]" )]
 		[StoredProcedureAliasInformation (new string[] {"GSHRS"}, new string[] {"GSHRS"}, new string[] {"__paramPRS_SystemPayGroupTableName<PRS_SYSTEM_PAY_GROUP>"},new string[] { "__paramPRS_SystemPayGroupTableName<PRS_SYSTEM_PAY_GROUP>" } )]
 		[StoredProcedureOriginalQuery ("CREATE PROCEDURE spGetSystemSalaryHoursForPayGroup(@PRS_SystemPayGroupTableName String, @payGroupId String) AS SELECT GSHRS FROM @PRS_SystemPayGroupTableName<PRS_SYSTEM_PAY_GROUP> WHERE GROUP=@payGroupId"  )]
 		[StoredProcedureColumns ("GSHRS")]
 		[StoredProcedureTableName ("__paramPRS_SystemPayGroupTableName<PRS_SYSTEM_PAY_GROUP>")]
 		public static DataSet spGetSystemSalaryHoursForPayGroup (string __paramPRS_SystemPayGroupTableName, string __parampayGroupId, IDataBridge dbconnection, out int recordsaffected)
		{
		   if (dbconnection == null) 
		   {
			 throw new StoredProcedureException("Bad Connection");
		   }

            DataSet results = new DataSet();
            StringCollection columnToSelect = new StringCollection();
            columnToSelect.Add("GSHRS");

            Hashtable dataParams = new Hashtable();
            dataParams.Add("__paramPRS_SystemPayGroupTableName", __paramPRS_SystemPayGroupTableName);
            dataParams.Add("__parampayGroupId", __parampayGroupId);
            Hashtable basicParams = new Hashtable();
            Hashtable info = new Hashtable();
            recordsaffected = 0;

            DataTable temp = null;
            // GROUP is matched against the pay group id stored under the __parampayGroupId key.
            temp = dbconnection.ExecuteScan("__paramPRS_SystemPayGroupTableName", " GROUP = __parampayGroupId ", dataParams, basicParams, columnToSelect, info, LockAction.None, "");
            if (temp != null)
            {
                results.Tables.Add(temp);
                results.Tables[0].DefaultView.Sort = "";
                recordsaffected = results.Tables[0].Rows.Count;
            }

            return results;
        }

		/// <summary>
		/// Looks up the EPAMT amount for one employee and pay id. A row is returned only when both
		/// EPEMPID and EPPAYID match.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeSalaryAmount [!String:PRM_EmployeePayTableName:Default:@PRM_EmployeePayTableName], [!String:employeeId:Default:@employeeId], [!String:payId:Default:@payId]")]
		[StoredProcedureAliasInformation (new string[] {"EPAMT"}, new string[] {"EPAMT"}, new string[] {"__paramPRM_EmployeePayTableName<PRM_MASTER_EMPLOYEE_PAY>"}, new string[] {"__paramPRM_EmployeePayTableName<PRM_MASTER_EMPLOYEE_PAY>"})]
		[StoredProcedureOriginalQuery ( "CREATE PROCEDURE spGetEmployeeSalaryAmount(@PRM_EmployeePayTableName String, @employeeId String, @payId String) AS SELECT EPAMT FROM @PRM_EmployeePayTableName<PRM_MASTER_EMPLOYEE_PAY> WHERE EPEMPID = @employeeId AND EPPAYID = @payId"  )]
		[StoredProcedureColumns ("EPAMT")]
		[StoredProcedureTableName ("__paramPRM_EmployeePayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
		public static DataSet spGetEmployeeSalaryAmount(string __paramPRM_EmployeePayTableName, string __paramemployeeId, string __parampayId, IDataBridge dbconnection, out int recordsaffected)
		{
		   if (dbconnection == null)
		   {
			throw new StoredProcedureException("Bad Connection");
		   }

			DataSet results = new DataSet();
			StringCollection columnToSelect = new StringCollection ();
			columnToSelect.Add ("EPAMT");

			Hashtable dataParams = new Hashtable ();
			dataParams.Add ("__paramPRM_EmployeePayTableName", __paramPRM_EmployeePayTableName);
			dataParams.Add ("__paramemployeeId", __paramemployeeId);
			dataParams.Add ("__parampayId", __parampayId);
			Hashtable basicParams = new Hashtable ();
			Hashtable info = new Hashtable ();
            recordsaffected = 0;			
			DataTable temp = null;
			// Both values in the filter come from dataParams by key, so the AND needs the employee
			// id and the pay id to match in the same row.
			temp = dbconnection.ExecuteScan ("__paramPRM_EmployeePayTableName", " EPEMPID = __paramemployeeId   AND   EPPAYID = __parampayId ", dataParams, basicParams, columnToSelect, info, LockAction.None, "");
			if (temp != null)
			{
				results.Tables.Add (temp);
				results.Tables[0].DefaultView.Sort = "";
				recordsaffected = results.Tables[0].Rows.Count;
			}
            
			return results;
		}


		/// <summary>
		/// Reads RTRATE for a rate id and rate key pair. Several pairs can share a rate id, so both
		/// parts are needed to narrow the result.
		/// </summary>
		[StoredProcedureCall ("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemPayRateForRateIdAndRateKey [!String:PRS_SystemPayRateTableName:Default:@PRS_SystemPayRateTableName], [!String:rateId:Default:@rateId], [!String:rateKey:Default:@rateKey]")]
		[StoredProcedureAliasInformation (new string[] {"RTRATE"}, new string[] {"RTRATE"}, new string[] {"__paramPRS_SystemPayRateTableName<PRS_SYSTEM_PAY_RATE_TABLE>"},new string[] { "__paramPRS_SystemPayRateTableName<PRS_SYSTEM_PAY_RATE_TABLE>" })]
		[StoredProcedureOriginalQuery ("CREATE PROCEDURE spGetSystemPayRateForRateIdAndRateKey(@PRS_SystemPayRateTableName String, @rateId String, @rateKey String) AS SELECT RTRATE FROM @PRS_SystemPayRateTableName<PRS_SYSTEM_PAY_RATE_TABLE> WHERE RTID = @rateId AND RTKEY = @rateKey"  )]
		[StoredProcedureColumns ("RTRATE")]
		[StoredProcedureTableName ("__paramPRS_SystemPayRateTableName<PRS_SYSTEM_PAY_RATE_TABLE>")]
		public static DataSet spGetSystemPayRateForRateIdAndRateKey (string __paramPRS_SystemPayRateTableName, string __paramrateId, string __paramrateKey, IDataBridge dbconnection, out int recordsaffected)
		{
		   // The connection check comes first, as in the other lookups, so no DataSet is built for
		   // a missing bridge.
		   if (dbconnection == null) 
		   {
			 throw new StoredProcedureException("Bad Connection");
		   }

			DataSet results = new DataSet();
			StringCollection columnToSelect = new StringCollection();
			columnToSelect.Add ("RTRATE");

			Hashtable dataParams = new Hashtable();
			dataParams.Add ("__paramPRS_SystemPayRateTableName", __paramPRS_SystemPayRateTableName);
			dataParams.Add ("__paramrateId", __paramrateId);
			dataParams.Add ("__paramrateKey", __paramrateKey);
			Hashtable basicParams = new Hashtable ();
			Hashtable info = new Hashtable ();
            recordsaffected = 0;
			DataTable temp = null;
			temp = dbconnection.ExecuteScan("__paramPRS_SystemPayRateTableName", " RTID = __paramrateId   AND   RTKEY = __paramrateKey ", dataParams, basicParams, columnToSelect, info, LockAction.None, "");
			if (temp != null)
			{
				results.Tables.Add(temp);
				results.Tables[0].DefaultView.Sort = "";
				// recordsaffected is 0 when no rate matches the pair, and it is also 0 when the
				// scan returns null.
				recordsaffected = results.Tables[0].Rows.Count;
			}
            
			return results;
		}

		/// <summary>
		/// Returns the pay rate setting table whole: it takes no filter arguments, only the table
		/// name.
		/// </summary>
		[StoredProcedureCall ("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemPayRateSetting [!String:PRS_SystemPayRateSettingTableName:Default:@PRS_SystemPayRateSettingTableName]")]
		[StoredProcedureAliasInformation (new string[] {"*"}, new string[] {"*"}, new string[] {"__paramPRS_SystemPayRateSettingTableName<PRS_SYSTEM_PAY_RATE_SETTING>"},new string[] { "__paramPRS_SystemPayRateSettingTableName<PRS_SYSTEM_PAY_RATE_SETTING>" })]
		[StoredProcedureOriginalQuery ( "CREATE PROCEDURE spGetSystemPayRateSetting(@PRS_SystemPayRateSettingTableName String) AS SELECT * FROM @PRS_SystemPayRateSettingTableName<PRS_SYSTEM_PAY_RATE_SETTING>"  )]
		[StoredProcedureColumns("*")]
		[StoredProcedureTableName("__paramPRS_SystemPayRateSettingTableName<PRS_SYSTEM_PAY_RATE_SETTING>")]
		public static DataSet spGetSystemPayRateSetting (string __paramPRS_SystemPayRateSettingTableName, IDataBridge dbconnection, out int recordsaffected)
		{
		   if (dbconnection == null)
		   {
			 throw new StoredProcedureException("Bad Connection");
		   }

			DataSet results = new DataSet();
			// Nothing is added to this list, matching the "*" column list in the attributes.
			StringCollection columnToSelect = new StringCollection();

			Hashtable dataParams = new Hashtable();
			dataParams.Add("__paramPRS_SystemPayRateSettingTableName", __paramPRS_SystemPayRateSettingTableName);
			Hashtable basicParams = new Hashtable();
			Hashtable info = new Hashtable();
            recordsaffected = 0;			
			DataTable temp = null;
			// The empty filter string stands for the query having no WHERE clause.
			temp = dbconnection.ExecuteScan ("__paramPRS_SystemPayRateSettingTableName", "", dataParams, basicParams, columnToSelect, info, LockAction.None, "");
			if (temp != null)
			{
				results.Tables.Add(temp);
				results.Tables[0].DefaultView.Sort = "";
				// Here recordsaffected is the number of setting rows read.
				recordsaffected = results.Tables[0].Rows.Count;
			}

			return results;
		}
	}
}
