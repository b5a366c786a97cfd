using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AcctgInfrastructure.Services;

namespace Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel
{
  /// <summary>
  /// Loads its data for a payroll year when executed.
  /// </summary>
  public class LoadDataCommand
  {
    private readonly Func<int, string, Task> _execute;

    public LoadDataCommand(Func<int, string, Task> execute)
    {
      _execute = execute;
    }

    public Task ExecuteAsync(int payrollYear, string employeeId)
    {
      return _execute(payrollYear, employeeId);
    }
  }

  /// <summary>
  /// One employee's row in the hour allocations list.
  /// </summary>
  public class EmployeeHourAllocationViewModel
  {
    public string Employee { get; set; }
    public string EmployeeName { get; set; }
    public int PayrollYear { get; set; }
    public bool SelfInsured { get; set; }
  }

  /// <summary>
  /// Manage Affordable Care Act Hour Allocations: the payroll years that have allocations and the
  /// employees' rows for the year loaded.
  /// </summary>
  public class AffordableCareActHourAllocationsViewModel
  {
    private readonly PREmpAllocatedHoursService _allocatedHoursService;
    private readonly PREmployeeService _employeeService;
    private readonly PRMasterSettingsService _masterSettingsService;

    public AffordableCareActHourAllocationsViewModel(CustomDescriptionsRepository customDescriptionsRepository,
      PREmpAllocatedHoursService allocatedHoursService, PREmployeeService employeeService,
      PREmpDependentsService dependentsService, PRMasterSettingsService masterSettingsService)
    {
      CustomDescriptionsRepository = customDescriptionsRepository;
      _allocatedHoursService = allocatedHoursService;
      _employeeService = employeeService;
      DependentsService = dependentsService;
      _masterSettingsService = masterSettingsService;
      PayrollYears = new List<int>();
      EmployeeHourAllocations = new ObservableCollection<EmployeeHourAllocationViewModel>();
      SelectedYearListIndex = -1;
      LoadDataCommandAsync = new LoadDataCommand(LoadDataAsync);
    }

    public IAffordableCareActHourAllocationsViewModelView View { get; set; }
    public CustomDescriptionsRepository CustomDescriptionsRepository { get; private set; }
    public PREmpDependentsService DependentsService { get; private set; }
    public LoadDataCommand LoadDataCommandAsync { get; private set; }
    public IList<int> PayrollYears { get; private set; }

    /// <summary>
    /// The index of the loaded year in PayrollYears, -1 when that year has no allocations.
    /// </summary>
    public int SelectedYearListIndex { get; private set; }

    public int SelectedPayrollYear { get; private set; }
    public ObservableCollection<EmployeeHourAllocationViewModel> EmployeeHourAllocations { get; private set; }
    public EmployeeHourAllocationViewModel SelectedEmployee { get; set; }

    /// <summary>
    /// The payroll controls' current year, which the list window loads first.
    /// </summary>
    public int CurrentPayrollYear
    {
      get { return _masterSettingsService.GetCurrentPayrollYear(); }
    }

    /// <summary>
    /// Loads on the calling thread, which owns the bound collection, and hands back a finished
    /// task, so a caller that waits on it can't deadlock on its own context.
    /// </summary>
    private Task LoadDataAsync(int payrollYear, string employeeId)
    {
      LoadData(payrollYear, employeeId);
      return Task.FromResult(0);
    }

    private void LoadData(int payrollYear, string employeeId)
    {
      PayrollYears = _allocatedHoursService.GetPayrollYears();
      SelectedYearListIndex = PayrollYears.IndexOf(payrollYear);
      SelectedPayrollYear = payrollYear;
      var employees = _employeeService.GetEmployees();
      EmployeeHourAllocations.Clear();
      foreach (var hours in _allocatedHoursService.GetAllocatedHours(payrollYear))
      {
        var employee = employees.ContainsKey(hours.Key.Employee) ? employees[hours.Key.Employee] : null;
        EmployeeHourAllocations.Add(new EmployeeHourAllocationViewModel
        {
          Employee = hours.Key.Employee,
          EmployeeName = employee == null ? string.Empty : employee.Name,
          PayrollYear = hours.Key.PayrollYear,
          SelfInsured = hours.SelfInsured
        });
      }
      SelectedEmployee = EmployeeHourAllocations.FirstOrDefault(e => e.Employee == employeeId);
    }
  }
}
