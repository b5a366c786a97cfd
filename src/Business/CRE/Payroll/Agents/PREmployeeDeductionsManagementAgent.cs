/*
 * Validates and prefills employee deduction rows while they are edited. On activation it hooks the
 * ColumnChanging and ColumnChanged events of PREmployeeDeductions in the named dataset. The
 * changing handler looks up a new deduction ID, checks amounts against the calc method, refuses
 * other edits until a deduction ID is set, and checks US routing numbers. Any failure is posted to
 * the message board and thrown, which rejects the value. A flag carries an accepted deduction ID
 * change to the changed handler, which sets EDAUTO for pretax deductions. Looked-up deduction rows
 * are cached by ID for the life of the agent.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using Sage.Business.CRE.Payroll.Common;
using Sage.Business.Shared.GovernmentFields;
using Sage.Data.CRE.Payroll;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Messaging;
using Sage.Messaging.Notifications;
using Sage.Data.CRE;
using Sage.Messaging.Notifications.Validation;

using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.Agents
{
    /// <summary>
    /// Summary description for PREmployeeDeductionsManagementAgent.
    /// </summary>
    public class PREmployeeDeductionsManagementAgent : Agent
    {
        /// <summary>
        /// Defaults to PRData when the factory does not set it.
        /// </summary>
        string _dataSetName = "PRData";
        EntityService _es;
        /// <summary>
        /// Maps a deduction ID string to its PRDeductionIDs row. Only lookups that found exactly
        /// one row are stored.
        /// </summary>
        Hashtable _deductionIDRowCache = new Hashtable();

        public PREmployeeDeductionsManagementAgent()
        {
        }

        /// <summary>
        /// Handlers are hooked only when the working set holds the named DataSet and that set
        /// contains PREmployeeDeductions; otherwise later edits go unchecked by this agent.
        /// </summary>
        protected override void OnActivate()
        {
            if (workingSet.Contains(DataSetName))
            {
                DataSet d = (DataSet)workingSet.GetValue(DataSetName);

                if (d.Tables.Contains("PREmployeeDeductions"))
                {
                    DataTable table = d.Tables["PREmployeeDeductions"];

                    // because we're updating the deduction amount twice in some circumstances, we need ColumnChanging
                    table.ColumnChanging += new DataColumnChangeEventHandler(Table_ColumnChanging);
                    table.ColumnChanged += new DataColumnChangeEventHandler(Table_ColumnChanged);
                }
            }
        }

        public string DataSetName
        {
            get { return _dataSetName; }
            set
            {
                _dataSetName = value;
            }
        }

        /// <summary>
        /// Carries an accepted EDDEDID change from ColumnChanging to ColumnChanged, because the new
        /// value is in the row only once the change has been applied.
        /// </summary>
        bool _bDedIDChanged = false;

        /// <summary>
        /// Runs after a value is stored. The flag is cleared before PrefillDeduction, so one
        /// accepted ID change triggers exactly one prefill.
        /// </summary>
        void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EDDEDID" && _bDedIDChanged)
            {
                _bDedIDChanged = false;
                PrefillDeduction(e.Row);
            }
        }

        /// <summary>
        /// Every check here runs before the value is stored. ReportError throws, and an exception
        /// from a ColumnChanging handler stops the assignment, so a rejected value never reaches
        /// the row.
        /// </summary>
        void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EDDEDID")
            {
                // Re-entering the ID already in the row skips the lookup, the amount check and the
                // prefill.
                if (!e.ProposedValue.Equals(e.Row[e.Column]))
                {
                    // The new ID is looked up before it is stored, so an unknown one leaves the
                    // row as it was.
                    GetDeductionIDRow(e.ProposedValue.ToString(), e.Row);

                    //check as we go if there's already an amount specified
                    if (e.Row["EDAMT"] != System.DBNull.Value)
                    {
                        string strErrorMessage = "";
                        // The row still holds the old ID, so the calc method is taken from the
                        // proposed one. For example, with EDCALC set to UseDeductionScreen, the
                        // proposed deduction's MDCALC decides whether the existing EDAMT is still
                        // valid.
                        if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.Row["EDAMT"]),
                                                                       GetCalcMethod(e.Row, e.ProposedValue.ToString()),
                                                                       out strErrorMessage))
                        {
                            ReportError(e.Row, "EDAMT", strErrorMessage);
                        }
                    }

                    // this is used after the column is changed
                    // so we can prefill any other required columns
                    _bDedIDChanged = true;
                }
            }
            else if (e.Column.ColumnName != "EDEMPID")
            {                
                // Editing any column other than EDEMPID is refused while EDDEDID is empty. A
                // DBNull deduction ID gives an empty string from ToString, so it is refused too.
                if (e.Row["EDDEDID"].ToString() == string.Empty)
                {
                    ReportError(e.Row, "EDDEDID", StringTable.GetString("SpecifyDeductionFirst"));
                }
            }

                // if the amount was specified, validate it as it changes
            if (e.Column.ColumnName == "EDAMT" && e.Row["EDDEDID"].ToString() != string.Empty 
                                               && e.ProposedValue != System.DBNull.Value)
            {
                // Reached for a non-null EDAMT once a deduction ID is stored. The amount is
                // checked against the calc method of that stored ID.
                string strErrorMessage = "";
                if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.ProposedValue),
                                                               GetCalcMethod(e.Row, e.Row["EDDEDID"].ToString()), 
                                                               out strErrorMessage))
                {
                    ReportError(e.Row, "EDAMT", strErrorMessage);
                }
            }

            // validate the bank routing number as it changes
            if (e.Column.ColumnName == "EDBNKI" && e.ProposedValue.ToString().Length > 0
                                                && !e.ProposedValue.Equals(e.Row[e.Column])
                                                && Thread.CurrentThread.CurrentCulture.Name.Equals("en-US"))
            {
                // Checked only under the en-US culture, for a non-empty value that differs from
                // the stored one, so clearing the field or re-entering the same number skips it.
                GovernmentFieldValidation fieldValidation = new GovernmentFieldValidation();
                // Text that is not a whole number is checked as zero, which is no routing number.
                long lRoutingNumber;
                long.TryParse(e.ProposedValue.ToString(), out lRoutingNumber);
                if (!fieldValidation.IsValidBankRoutingNumber(lRoutingNumber))
                {
                    ReportError(e.Row, e.Column.ColumnName, fieldValidation.ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Created on first use from the working set's default connection, then reused for every
        /// later lookup by this agent.
        /// </summary>
        EntityService EntityService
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
        /// Returns null without reporting anything for an empty ID, or when the result lacks the
        /// PRData set or the PRDeductionIDs table. Zero or several matches report IdNotFound, which
        /// throws. Failed IDs are not cached, so a retry queries again.
        /// </summary>
        DataRow GetDeductionIDRow(string deductionID, DataRow editRow)
        {
            DataRow retVal = null;
            // we shouldn't do anything if the Deduction ID hasn't been specified yet
            if (deductionID != null && deductionID != string.Empty)
            {
                if (_deductionIDRowCache.Contains(deductionID))
                {
                    retVal = (DataRow)_deductionIDRowCache[deductionID];
                }
                else
                {
                    // database lookup
                    Hashtable ht = new Hashtable();
                    ht.Add("@deductionID", deductionID);
                    // Runs the PRDeduction_GetCommand agent of the PR_Entity_Commands service and
                    // asks for the PRData set back.
                    Hashtable res = EntityService.ExecuteAndReturn(String.Format("{0}:{1}", "PR_Entity_Commands", "PRDeduction_GetCommand"), ht, new string[] { "PRData" });
                    if (res.Contains("PRData"))
                    {
                        DataSet ds = (DataSet)res["PRData"];
                        if (ds.Tables.Contains("PRDeductionIDs"))
                        {
                            DataTable dt = ds.Tables["PRDeductionIDs"];
                            if (dt.Rows.Count == 1)
                            {
                                retVal = dt.Rows[0];
                                _deductionIDRowCache.Add(deductionID, retVal);
                            }
                            else
                            {
                                ReportError(editRow, "EDDEDID", String.Format(StringTable.GetString("IdNotFound"), deductionID));
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// EDCALC is used as stored unless it says UseDeductionScreen, in which case the MDCALC of
        /// the given deduction ID is used instead.
        /// </summary>
        PRConstants.CalcMethod GetCalcMethod(DataRow row, string deductionID)
        {
            // The stored value is converted to the enum's underlying type before the cast, so the
            // column's numeric type does not have to match the enum's.
            PRConstants.CalcMethod retVal = (PRConstants.CalcMethod)Convert.ChangeType(row["EDCALC"], Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
            if (retVal == PRConstants.CalcMethod.UseDeductionScreen)
            {
                // we shouldn't do anything if the Deduction ID hasn't been specified yet
                if (deductionID != null && deductionID != string.Empty)
                {
                    DataRow dedRow = GetDeductionIDRow(deductionID, row);
                    if (dedRow != null)
                    {
                        retVal = (PRConstants.CalcMethod)Convert.ChangeType(dedRow["MDCALC"], Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads the stored EDDEDID, so it sees the new ID only when called after the change, as
        /// PrefillDeduction is.
        /// </summary>
        PRConstants.DeductionType GetDeductionType(DataRow row)
        {
            // we use 1 if we can't find a deductionID
            PRConstants.DeductionType retVal = PRConstants.DeductionType.Miscellaneous;

            string deductionID = row["EDDEDID"].ToString();
            // we shouldn't do anything if the Deduction ID hasn't been specified yet
            if (deductionID != null && deductionID != string.Empty)
            {
                DataRow dedRow = GetDeductionIDRow(deductionID, row);
                if (dedRow != null)
                {
                    retVal = (PRConstants.DeductionType)Convert.ChangeType(dedRow["MDTYPE"], Enum.GetUnderlyingType(typeof(PRConstants.DeductionType)));
                }
            }        
            return retVal;
        }

        void PrefillDeduction(DataRow row)
        {
            PRConstants.DeductionType dedType = GetDeductionType(row);
            // Only pretax deductions are prefilled. EDAUTO is written only when it is not already
            // true, which avoids change events for an unchanged value. The write passes the
            // deduction-ID check in ColumnChanging because EDDEDID is stored by now.
            if (dedType == PRConstants.DeductionType.Pretax)
            {
                if (!true.Equals(row["EDAUTO"]))
                {
                    row["EDAUTO"] = true;
                }
            }
        }

        /// <summary>
        /// Posts the error on the private message board under the Validator descriptor, then throws
        /// the same exception so the calling handler stops here.
        /// </summary>
        void ReportError(DataRow row, string columnID, string strError)
        {
            RowColumnException e = new RowColumnException(row, columnID, strError, DataRowAction.Nothing, RowColumnException.MessageType.Error);
            // Send the message
            workingSet.MessageBoard(WorkingSetScope.Private).SendMessage(
                new MessageTypeDescriptor("Validator").Xml, e);

            throw e;
        }
    }
}
