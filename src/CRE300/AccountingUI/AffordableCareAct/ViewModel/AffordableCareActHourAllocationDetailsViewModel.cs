/*
 * Built from the list view model and one of its rows; the dependents are fetched once, in the
 * constructor, and never refreshed.
 */
using System.Collections.Generic;
using Sage.CRE300.AccountingCore.Entities;

namespace Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel
{
  /// <summary>
  /// One employee's hour allocations and dependents for the year selected in the list.
  /// </summary>
  public class AffordableCareActHourAllocationDetailsViewModel
  {
    public AffordableCareActHourAllocationDetailsViewModel(AffordableCareActHourAllocationsViewModel parent,
      EmployeeHourAllocationViewModel employeeRow)
    {
      Parent = parent;
      EmployeeAllocation = employeeRow;
      // Uses the parent's SelectedPayrollYear, the year of its last load, not the row's own
      // PayrollYear field.
      Dependents = parent.DependentsService.GetDependents(employeeRow.Employee, parent.SelectedPayrollYear);
    }

    public IAffordableCareActHourAllocationDetailsViewModelView View { get; set; }
    public AffordableCareActHourAllocationsViewModel Parent { get; private set; }
    public EmployeeHourAllocationViewModel EmployeeAllocation { get; private set; }
    public IList<PREmpDependent> Dependents { get; private set; }
  }
}
