/*
 * Builds the agent pipelines for employee deduction records in the PREmployeeDeductions table:
 * fetching all rows, saving, an empty table for new entry, a uniqueness count and a deduction ID
 * lookup. The fetch and empty-table commands load data first and then attach a chain of edit-time
 * agents. The save command places a metadata validator ahead of the write. Both the edit-time
 * chain and the save validator get the same overrides from three shared helpers, so a value
 * accepted while editing meets the same rules on save. The uniqueness agent and the deduction
 * management agent call the count and lookup commands by name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Sage.Business.CRE.Payroll.Agents;

using Sage.AOF;
using System.Collections.Specialized;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Summary description for PRM_EmployeeDeductionsAgentFactory.
    /// </summary>
    public class PRM_EmployeeDeductionsAgentFactory : PRBaseAgentFactory
    {
        #region Employee Deductions

        [Description("Retrieves a set of all employee Deductions for all employees")]
        [AgentId("GetAllEmployeeDeductions")]
        public IAgent PRAllEmployeeDeductions_GetCommand()
        {
            CompositeAgent ca = NewComposite("GetAllEmployeeDeductions");

            ca.AddAgent(NewGetDataAgent("PREmployeeDeductions", "PREmployeeDeductions"));
            // Added after the data agent because the management agent in this chain hooks its
            // handlers only if PREmployeeDeductions is already in the PRData set when it
            // activates.
            ca.AddAgent(PREmployeeDeductionsEventValidationAgent("PRData"));


            return ca;
        }

        [AgentId("UpdateEmployeeDeductions")]
        public IAgent PREmployeeDeductions_UpdateCommand()
        {
            CompositeAgent ca = NewComposite("UpdateEmployeeDeductions");
            // Validation is added ahead of the update agent so rows are checked before they are
            // written.
            ca.AddAgent(PREmployeeDeductionsUpdateValidationAgent("PRData"));
            ca.AddAgent(NewUpdateDataAgent("PREmployeeDeductions", "PREmployeeDeductions"));
            return ca;
        }

        [Description("Returns an empty table with appropriate validation events for Employee Deduction records")]
        [AgentId("GetEmptyEmployeeDeductionsTable")]
        public IAgent PREmployeeDeductions_GetEmptyTable()
        {
            CompositeAgent ca = NewComposite("GetEmptyEmployeeDeductionsTable");

            ca.AddAgent(GetEmptyPREmployeeDeductionsTable_NoValidation("PRData"));
            ca.AddAgent(PREmployeeDeductionsEventValidationAgent("PRData"));


            return ca;
        }

        internal static IAgent GetEmptyPREmployeeDeductionsTable_NoValidation(string dataSetName)
        {
            // Runs the PREmployeeDeductionsTableStructure command in the CRE_PR_DbCommands group
            // and names the result PREmployeeDeductions within the given dataset.
            return NewGetDataAgent(PRDatabaseConstants.PRCommandGroup, "PREmployeeDeductionsTableStructure", "PREmployeeDeductions", dataSetName);
        }


        [Description("Retrieves a count of employee Deductions with the specified employee and Deduction id.  Used to validate uniqueness.")]
        [AgentId("GetEmployeeDeductionsCount")]
        public IAgent PREmployeeDeductions_GetCountCommand()
        {
            // The scalar comes back under PREmployeeDeductionsCount, the name the uniqueness agent
            // below reads as its ReturnParamName; that agent's ParameterMap supplies @employeeID
            // and @deductionID.
            return NewGetScalarDataAgent("GetEmployeeDeductionCountForEmployeeAndDeductionId", "PREmployeeDeductionsCount");
        }

        /// <summary>
        /// Agents are added in this order: metadata event validator, row management, uniqueness
        /// check, formatting, then the management agent that looks up deduction IDs and prefills
        /// rows.
        /// </summary>
        internal static IAgent PREmployeeDeductionsEventValidationAgent(string dataSetName)
        {
            // the extra validation that's needed for compute includes making sure that an ID is specified, which is not handled generically
            CompositeAgent ca = new CompositeAgent();
            ca.InstanceName = "EmployeeDeductionsValidator";

            MetaDataTableEventValidatorAgent eventValidationAgent = new MetaDataTableEventValidatorAgent(PRDatabaseConstants.PRM_MASTER_EMPLOYEE_DEDUCT, dataSetName, "PREmployeeDeductions");
            AddSignedNumericOverrides(eventValidationAgent.SignedNumericOverrides);
            AddMaximumValueOverrides(eventValidationAgent.MaximumValueOverrides);
            AddAdditionalRequiredFields(eventValidationAgent.AdditionalRequiredFields);
            ca.AddAgent(eventValidationAgent);


            RowManagementAgent rowManagementAgent = new RowManagementAgent();
            rowManagementAgent.SourceTableName = PRDatabaseConstants.PRM_MASTER_EMPLOYEE_DEDUCT;  
            rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.MarkRowDeleted;
            rowManagementAgent.DataSet = dataSetName;
            rowManagementAgent.TableName = "PREmployeeDeductions"; 
            ca.AddAgent(rowManagementAgent);

            UniqueIDValidationAgent uniqueValidationAgent = new UniqueIDValidationAgent();
            uniqueValidationAgent.SourceTableName = PRDatabaseConstants.PRM_MASTER_EMPLOYEE_DEDUCT; 
            uniqueValidationAgent.DataSetName = dataSetName;
            uniqueValidationAgent.DataTableName = "PREmployeeDeductions";  
            uniqueValidationAgent.Service = "PR_Entity_Commands";
            uniqueValidationAgent.Command = "GetEmployeeDeductionsCount";
            // Uniqueness covers the pair of employee and deduction: column EDEMPID feeds
            // @employeeID and EDDEDID feeds @deductionID of GetEmployeeDeductionsCount.
            uniqueValidationAgent.ParameterMap.Add("EDEMPID", "@employeeID");
            uniqueValidationAgent.ParameterMap.Add("EDDEDID", "@deductionID");
            uniqueValidationAgent.ReturnParamName = "PREmployeeDeductionsCount";
            // Both key columns are required key segments, matching the fields
            // AddAdditionalRequiredFields makes mandatory.
            uniqueValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "EDEMPID", "EDDEDID" });
            ca.AddAgent(uniqueValidationAgent);

            FormattingAgent formattingAgent = new FormattingAgent();
            formattingAgent.SourceTableName = PRDatabaseConstants.PRM_MASTER_EMPLOYEE_DEDUCT;
            formattingAgent.DataSetWorkingSetName = dataSetName;
            formattingAgent.DataTableWorkingSetName = "PREmployeeDeductions";
            ca.AddAgent(formattingAgent);

            Sage.Business.CRE.Payroll.Agents.PREmployeeDeductionsManagementAgent es = new Sage.Business.CRE.Payroll.Agents.PREmployeeDeductionsManagementAgent();
            // Set before the agent is added because its OnActivate reads DataSetName to find the
            // table to watch.
            es.DataSetName = dataSetName;

            ca.AddAgent(es);

            return ca;
        }

        internal static IAgent PREmployeeDeductionsUpdateValidationAgent(string dataSetName)
        {
            // the extra validation that's needed for compute includes making sure that an ID is specified, which is not handled generically
            MetaDataTableValidatorAgent updateValidationAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_DEDUCT", dataSetName, "PREmployeeDeductions");
            AddSignedNumericOverrides(updateValidationAgent.SignedNumericOverrides);
            AddMaximumValueOverrides(updateValidationAgent.MaximumValueOverrides);
            AddAdditionalRequiredFields(updateValidationAgent.AdditionalRequiredFields);

            return updateValidationAgent;
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a key already present, so each of these
        /// helpers is called once per newly built validator.
        /// </summary>
        private static void AddSignedNumericOverrides(Hashtable h)
        {
            h.Add("EDLIMIT", false);
        }

        private static void AddMaximumValueOverrides(Hashtable h)
        {
            // this one is country specific
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
            {
                // Only when the thread culture name is exactly en-AU does EDBNKI get a maximum of
                // 999999; under any other culture no maximum override is added for it.
                h.Add("EDBNKI", "999999");
            }
        }

        private static void AddAdditionalRequiredFields(StringCollection requiredFields)
        {
            // These two columns are required on top of whatever the metadata demands.
            requiredFields.Add("EDEMPID");
            requiredFields.Add("EDDEDID");
        }

        /// <summary>
        /// The deduction ID's PRDeductionIDs row (MDTYPE, MDCALC) for @deductionID, which the
        /// deductions management agent looks up.
        /// </summary>
        [AgentId("PRDeduction_GetCommand")]
        public IAgent PRDeduction_GetCommand()
        {
            return NewGetDataAgent("PRDeductionIDs", "PRDeductionIDs");
        }

        #endregion //Employee Deductions

    }
}
