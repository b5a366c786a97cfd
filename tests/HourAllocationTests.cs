/*
 * Builds one payroll master file with employee, allocated-hours and dependent records and a
 * payroll-controls header. It opens four repositories on that file, wraps each in its service and
 * hands them to the hour-allocations view model. The tests load a year and an employee through the
 * async command and check the year list, the rows and the selection, then the dependents shown by
 * the details view model.
 */
using System.Linq;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AcctgInfrastructure.Services;
using Xunit;

// The launcher's path below its WPF windows: repositories on a payroll master file, services and
// view models, joined as the launcher joins them.
public class HourAllocationTests
{
    static AffordableCareActHourAllocationsViewModel ViewModel()
    {
        var file = new DataFile();
        file.Record(PRMasterDefs.EmployeeRecordNum, "PRM_MASTER_EMPLOYEE", "*EMPID", "ENAME");
        // Hours are keyed on employee and year; ACSLFIN holds the self-insured flag as 0 or 1,
        // which the rows show as False or True.
        file.Record(PRMasterDefs.AllocatedHoursRecordNum, "PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS", "*EMPID", "*ACPRYR", "ACSLFIN");
        file.Record(PRMasterDefs.DependentRecordNum, "PRM_MASTER_EMPLOYEE_ACA_DEPENDENT", "*DPEMPID", "*DPPRYR", "*DPNAME");
        // CURYR holds a date, and the view model takes its year, 2026, as the current payroll
        // year.
        file.Header(PRMasterDefs.PayrollControlsHeaderNum, "PRM_MASTER_PAYROLL_CONTROLS", "CURYR").Rows.Add("2026-12-31");
        DataTableRows(file, "PRM_MASTER_EMPLOYEE", new[] { "E1", "Ann Lee" }, new[] { "E2", "Bo Chan" });
        DataTableRows(file, "PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS", new[] { "E2", "2026", "0" }, new[] { "E1", "2026", "1" }, new[] { "E1", "2025", "0" });
        DataTableRows(file, "PRM_MASTER_EMPLOYEE_ACA_DEPENDENT", new[] { "E1", "2026", "Cy Lee" }, new[] { "E1", "2025", "Di Lee" }, new[] { "E2", "2026", "Ed Chan" });
        string folder = Suite.DataFolder(null, (string)null);
        // All four repositories share this one file number.
        short fileNum = DataFile.Open(file.Save(folder, "master.xml"));

        var hours = new PREmpAllocatedHoursRepository();
        hours.OpenSession(folder, fileNum);
        var employees = new PREmployeeRepository();
        employees.OpenSession(folder, fileNum);
        var dependents = new PREmpDependentsRepository();
        dependents.OpenSession(folder, fileNum);
        var settings = new PRMasterSettingsRepository();
        settings.OpenSession(folder, fileNum);
        return new AffordableCareActHourAllocationsViewModel(new CustomDescriptionsRepository(), new PREmpAllocatedHoursService(hours),
            new PREmployeeService(employees), new PREmpDependentsService(dependents), new PRMasterSettingsService(settings));
    }

    static void DataTableRows(DataFile file, string table, params string[][] rows)
    {
        foreach (string[] row in rows)
        {
            file.Data.Tables[table].Rows.Add(row);
        }
    }

    [Fact]
    public void YearLoadsOneRowPerEmployee()
    {
        var viewModel = ViewModel();
        Assert.Equal(2026, viewModel.CurrentPayrollYear);
        // The task is waited on, so the asserts see the finished load.
        viewModel.LoadDataCommandAsync.ExecuteAsync(2026, "E2").Wait();
        // The years found in the stored records, 2025 and 2026, come back in ascending order, and
        // index 1 selects 2026.
        Assert.Equal(new[] { 2025, 2026 }, viewModel.PayrollYears.ToArray());
        Assert.Equal(1, viewModel.SelectedYearListIndex);
        // One row per employee for the year, in employee order; E1 is self-insured because of its
        // 1 flag.
        Assert.Equal(new[] { "E1 Ann Lee True", "E2 Bo Chan False" },
            viewModel.EmployeeHourAllocations.Select(e => e.Employee + " " + e.EmployeeName + " " + e.SelfInsured).ToArray());
        Assert.Equal("E2", viewModel.SelectedEmployee.Employee);

        // A year with no records gives index -1 and no rows, not an error.
        viewModel.LoadDataCommandAsync.ExecuteAsync(2024, "E1").Wait();
        Assert.Equal(-1, viewModel.SelectedYearListIndex);
        Assert.Empty(viewModel.EmployeeHourAllocations);
    }

    [Fact]
    public void DetailsGiveTheEmployeesDependentsForTheYear()
    {
        var viewModel = ViewModel();
        viewModel.LoadDataCommandAsync.ExecuteAsync(2026, "E1").Wait();
        // Only Cy Lee is listed: dependents are filtered on both the employee and the year, which
        // leaves out Di Lee of 2025 and Ed Chan of E2.
        var details = new AffordableCareActHourAllocationDetailsViewModel(viewModel, viewModel.EmployeeHourAllocations.Single(e => e.Employee == "E1"));
        Assert.True(details.EmployeeAllocation.SelfInsured);
        Assert.Equal(new[] { "Cy Lee" }, details.Dependents.Select(d => d.Name).ToArray());
    }
}
