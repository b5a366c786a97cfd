/*
 * Pairs an employee string with an unsigned 16-bit payroll year.
 */
using System;

namespace Sage.CRE300.AccountingCore.Entities
{
    public class PREmpAllocatedHoursKey
    {
        public string Employee { get; set; }
        public UInt16 PayrollYear { get; set; }
    }
}
