/*
 * When activated, finds a table by DataSetName and DataTableName, or falls back to a table stored
 * directly in the working set under DataTableName. It gives the current-month and year-end columns
 * defaults of today's month and the coming year-end date. If the first row holds nulls in those
 * columns, the defaults are written into it.
 */
using Sage.AOF;
using System;
using System.Data;
using System.Threading;

namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Prefills the current accounting month and year end of the payroll settings.
	/// </summary>
	public class PrefillPRAccountingPeriodsAgent : Agent
	{
		private string _sDataSetName = "";
		private string _sDataTableName = "";

		public PrefillPRAccountingPeriodsAgent()
		{
		}
		/// <summary>
		/// Nothing happens unless both columns exist. Only row 0 is checked, and each fill is
		/// followed by EndEdit.
		/// </summary>
		protected override void OnActivate()
		{
			DataTable dt = GetTable();
			if (dt != null)
			{
				if (dt.Columns.Contains(CurrentMonthField) && dt.Columns.Contains(CurrentYearField))
				{
					dt.Columns[CurrentMonthField].DefaultValue = DefaultCurrentMonth;
					dt.Columns[CurrentYearField].DefaultValue = DefaultCurrentYear;

					if (dt.Rows.Count > 0)
					{
						if (System.Type.GetType("System.DBNull") == dt.Rows[0][CurrentMonthField].GetType())
						{
							dt.Rows[0][CurrentMonthField] = dt.Columns[CurrentMonthField].DefaultValue;
							dt.Rows[0].EndEdit();
						}
						if (System.Type.GetType("System.DBNull") == dt.Rows[0][CurrentYearField].GetType())
						{
							dt.Rows[0][CurrentYearField] = dt.Columns[CurrentYearField].DefaultValue;
							dt.Rows[0].EndEdit();
						}
					}
				}
			}
		}
		public string DataSetName
		{
			get
			{
				return _sDataSetName;
			}
			set
			{
				_sDataSetName = value;
			}
		}
		public string DataTableName
		{
			get
			{
				return _sDataTableName;
			}
			set
			{
				_sDataTableName = value;
			}
		}
		/// <summary>
		/// Returns null when DataTableName is empty. A table inside the named data set takes
		/// precedence over a working-set entry with the table's name.
		/// </summary>
		private DataTable GetTable()
		{
			DataTable table = null;
			if (DataTableName == null || DataTableName.Length == 0)
			{
				return table;
			}

			DataSet ds = null;
			if (DataSetName != null && DataSetName.Length > 0 && workingSet.Contains(DataSetName))
			{
				ds = (DataSet)workingSet.GetValue(DataSetName);
			}
			if (ds != null && ds.Tables.Contains(DataTableName))
			{
				table = ds.Tables[DataTableName];
			}
			if (table == null && workingSet.Contains(DataTableName))
			{
				table = (DataTable)workingSet.GetValue(DataTableName);
			}
			return table;
		}
		#region Static Constants

		static string CurrentMonthField { get { return "CCURMTH"; } }
		static string CurrentYearField { get { return "CURYR"; } }

		static ushort DefaultCurrentMonth
		{
			get
			{
				return Convert.ToUInt16(DateTime.Now.Month);
			}
		}
		/// <summary>
		/// Example: under en-AU in August, 6 &lt; 8 moves to next year and gives 30 June. Elsewhere
		/// in December, 12 &lt; 12 is false and gives 31 December of this year.
		/// </summary>
		static DateTime DefaultCurrentYear
		{
			get
			{
				string CurrentCultureName = Thread.CurrentThread.CurrentCulture.Name;

				// Australian "Financial Year" runs July - June, otherwise the year ends in December
				int yearEndMonth = CurrentCultureName.Equals("en-AU") ? 6 : 12;
				int year = DateTime.Now.Year;
				if (yearEndMonth < DateTime.Now.Month)
					year++;
			return new DateTime(year, yearEndMonth, DateTime.DaysInMonth(year, yearEndMonth));
		
			}
		}
		#endregion
    }
}
