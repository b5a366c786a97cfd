using System;
using System.Collections;
using System.Data;
using System.Xml;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.CRE.Payroll.Public;
using Sage.Business.CRE.Payroll.Common;
using Sage.Messaging;
using Sage.Messaging.Notifications.Validation;

namespace Sage.Business.CRE.Payroll.Agents
{
	/// <summary>
	/// This agent will set the screen selection for the Pay ID lookup 
	/// based on the current employee.
	/// </summary>
	public class PREmployeePaysManagementAgent : Agent
	{
		private EntityService _es;
		private bool _bPayIDChanged;

		private string _dataSetName = "PRData";

		private Hashtable _payIDRowsHash = new Hashtable();

		public PREmployeePaysManagementAgent() : base()
		{
		}

		/// <summary>
		/// Hooks the pay rows only if the named DataSet and the PREmployeePays table exist when the
		/// agent activates. Otherwise no validation takes place.
		/// </summary>
		protected override void OnActivate()
		{
			if (workingSet.Contains(DataSetName))
			{
				DataSet ds = (DataSet)workingSet.GetValue(DataSetName);
				if (ds.Tables.Contains("PREmployeePays"))
				{
					DataTable dt = ds.Tables["PREmployeePays"];
					dt.ColumnChanging += new DataColumnChangeEventHandler(this.Table_ColumnChanging);
					dt.ColumnChanged += new DataColumnChangeEventHandler(this.Table_ColumnChanged);
				}
			}
		}

		public string DataSetName
		{
			get { return _dataSetName; }
			set { _dataSetName = value; }
		}

		private void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			// A new pay ID is looked up, and the existing amount checked against its calculation
			// method, before the value is committed, so a refused pay ID leaves the row as it was.
			// The prefill runs in ColumnChanged. Blank values and unchanged values do not count as
			// a change.
			if (e.Column.ColumnName == "EPPAYID")
			{
				if (e.ProposedValue != DBNull.Value &&
					e.ProposedValue.ToString().Length > 0 &&
					!e.ProposedValue.Equals(e.Row[e.Column]))
				{
					GetPayIDRow(e.ProposedValue.ToString(), e.Row);
					if (e.Row["EPAMT"] != DBNull.Value)
					{
						string errMsg = "";
						if(!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.Row["EPAMT"]), GetCalcMethod(e.Row, e.ProposedValue.ToString()), out errMsg))
						{
							ReportError(e.Row, "EPAMT", errMsg);
						}
					}
					_bPayIDChanged = true;
				}
			}
			else if(e.Column.ColumnName == "EPAMT")
			{
				// An amount is checked only once a pay ID is present, because the calculation
				// method may come from the pay ID.
				if(e.Row["EPPAYID"].ToString() != string.Empty)
				{
					if(e.ProposedValue != DBNull.Value)
					{
						string errMsg = "";
						if(!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.ProposedValue), GetCalcMethod(e.Row, e.Row["EPPAYID"].ToString()), out errMsg))
						{
							ReportError(e.Row, "EPAMT", errMsg);
						}
					}
				}
			}
		}

		private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// The flag is cleared before the prefill, so the EPPTYPE write and any error thrown
			// from it cannot leave the flag set.
			if (e.Column.ColumnName == "EPPAYID" && _bPayIDChanged)
			{
				_bPayIDChanged = false;
				PrefillFromPayId(e);
			}
		}

		private void PrefillFromPayId(DataColumnChangeEventArgs e)
		{
			string payID = e.Row["EPPAYID"].ToString();
			if (e.Column.ColumnName.Equals("EPPAYID"))
				payID = e.ProposedValue.ToString();

			if (payID != string.Empty)
			{
				DataRow parentRow = this.GetPayIDRow(payID, e.Row);

				if(parentRow != null)
				{
					e.Row["EPPTYPE"] = parentRow["PTYPE"];
				}
			}
		}

		private EntityService EntityService
		{
			get
			{
				if (_es == null)
				{
					_es = new EntityService(EntityService.GetDefaultConnection(workingSet));
				}
				return _es;
			}
		}

		/// <summary>
		/// Found rows are cached per pay ID for the life of the agent. When the lookup does not
		/// return exactly one row, ReportError throws, so the caller never sees null from that
		/// case.
		/// </summary>
		private DataRow GetPayIDRow(string payID, DataRow editRow)
		{
			DataRow retVal = null;

			if (payID != null && payID != string.Empty)
			{
				if (_payIDRowsHash.Contains(payID))
					retVal = (DataRow)_payIDRowsHash[payID];
				else
				{
					Hashtable parameters = new Hashtable();
					parameters.Add("@payID", payID);

					Hashtable hash = EntityService.ExecuteAndReturn(String.Format("{0}:{1}",
						"PR_Entity_Commands",
						"PRPay_GetCommand"),
						parameters, new string[] { "PRData" });
					if (hash.Contains("PRData"))
					{
						DataSet ds = (DataSet)hash["PRData"];
						if (ds.Tables.Contains("PRPayIDs"))
						{
							DataTable dt = ds.Tables["PRPayIDs"];
							if (dt.Rows.Count == 1)
							{
								retVal = dt.Rows[0];
								_payIDRowsHash.Add(payID, retVal);
							}
							else
							{
								ReportError(editRow, "EPPAYID", String.Format(StringTable.GetString("IdNotFound"), payID));
							}
						}
					}
				}
			}
			return retVal;
		}

		private PRConstants.CalcMethod GetCalcMethod(DataRow row, string payID)
		{
			// The EPCALC value is converted to the underlying type of the enum before it is cast.
			// The Maintained method defers to PCALC on the row of the given pay ID.
			PRConstants.CalcMethod calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(row["EPCALC"], Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));

			// If the calc method is maintained, check the type in the parent PC and calculate the amount appropriately
			if(calcMethod == PRConstants.CalcMethod.Maintained)
			{
				if(payID != null && payID != string.Empty)
				{
					DataRow parentRow = this.GetPayIDRow(payID, row);
					if(parentRow != null)
					{
						calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(parentRow["PCALC"], Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
					}
				}
			}

			return calcMethod;
		}

		/// <summary>
		/// Posts the error to the Validator message board and then always throws. This aborts the
		/// column change that is in progress.
		/// </summary>
		private void ReportError(DataRow row, string columnID, string strError)
		{
			RowColumnException ex = new RowColumnException(row, columnID, strError, DataRowAction.Nothing, RowColumnException.MessageType.Error);
			workingSet.MessageBoard(WorkingSetScope.Local).SendMessage(new MessageTypeDescriptor("Validator").Xml, ex);
			throw ex;
		}
	}
}
