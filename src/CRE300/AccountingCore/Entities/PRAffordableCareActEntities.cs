using System;
using System.Collections.Generic;

namespace Sage.CRE300.AccountingCore.Entities
{
    /// <summary>
    /// An employee's Affordable Care Act hour allocations for one payroll year
    /// (PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS).
    /// </summary>
    public class PREmpAllocatedHours
    {
        public PREmpAllocatedHours()
        {
            Key = new PREmpAllocatedHoursKey();
        }

        public PREmpAllocatedHoursKey Key { get; set; }
        public bool SelfInsured { get; set; }
    }

    /// <summary>
    /// A payroll employee (PRM_MASTER_EMPLOYEE).
    /// </summary>
    public class PREmployee
    {
        public string EmployeeId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A dependent covered with an employee in a payroll year (PRM_MASTER_EMPLOYEE_ACA_DEPENDENT).
    /// </summary>
    public class PREmpDependent
    {
        public string Employee { get; set; }
        public UInt16 PayrollYear { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The payroll controls header (PRM_MASTER_PAYROLL_CONTROLS).
    /// </summary>
    public class PRMasterSettings
    {
        /// <summary>
        /// The end of the current payroll year (CURYR).
        /// </summary>
        public DateTime CurrentYearEnd { get; set; }
    }

    /// <summary>
    /// Identifies a receivable deposit item.
    /// </summary>
    public class ARDepositItemKey
    {
    }
}
