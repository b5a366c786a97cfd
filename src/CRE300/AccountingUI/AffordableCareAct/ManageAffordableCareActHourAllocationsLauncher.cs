/*
 * Opens the payroll hour-allocation screens for a company's master payroll file when called
 * through COM. Each entry point reads the company data folder from the current session. It then
 * opens four payroll repositories against that folder and file number, wraps each in its service,
 * and passes them with a custom-descriptions repository into a shared hour-allocations view model.
 * The list launcher shows its window without waiting. The details launcher first loads one year's
 * data synchronously, finds the requested employee and opens a modal details window for that
 * employee, or shows an error message instead.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;
using Sage.CRE300.AccountingUI.Interfaces;
using Sage.CRE300.AccountingUI.Properties;
using Sage.CRE300.Accounting;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AcctgInfrastructure.Services;
using Sage.Data.CRE;
using Nito.AsyncEx.Synchronous;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// COM clients reach this class only through the interface it implements, because no class
    /// interface is generated; the ProgId lets them create it by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ManageAffordableCareActHourAllocationsLauncher")]
    [Guid("927d49f6-e052-45c0-999b-a3b581fe0996")]
    [ComVisible(true)]
    public class ManageAffordableCareActHourAllocationsLauncher : IManageAffordableCareActHourAllocationsLauncher
    {
        /// <summary>
        /// Every repository opened here goes to the view model and window, and the method returns
        /// without closing any of them.
        /// </summary>
        public void LaunchManageAffordableCareActHourAllocationsWindow(short taskId, int masterPRMFileNum,
            IEndTaskNotifier endTaskNotifier)
        {
            var dataPath = CRESessionFactory.GetCRESession().CompanyDataFolder;
            var customDescriptionsRepository = new CustomDescriptionsRepository();
            var prEmpAllocatedHoursRepository = new PREmpAllocatedHoursRepository();
            prEmpAllocatedHoursRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmployeeRepository = new PREmployeeRepository();
            prEmployeeRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmpDependentsRepository = new PREmpDependentsRepository();
            prEmpDependentsRepository.OpenSession(dataPath, masterPRMFileNum);
            var prMasterSettingsRepository = new PRMasterSettingsRepository();
            prMasterSettingsRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmpAllocatedHoursService = new PREmpAllocatedHoursService(prEmpAllocatedHoursRepository);
            var prEmployeeService = new PREmployeeService(prEmployeeRepository);
            var prEmpDependentsService = new PREmpDependentsService(prEmpDependentsRepository);
            var prMasterSettingsService = new PRMasterSettingsService(prMasterSettingsRepository);
            var affordableCareActHourAllocationsViewModel =
                new AffordableCareActHourAllocationsViewModel(customDescriptionsRepository, prEmpAllocatedHoursService,
                    prEmployeeService, prEmpDependentsService, prMasterSettingsService);

            // The end-task notifier is handed to the window, so the window, not this method,
            // decides when to report back to the caller.
            var window =
                new AffordableCareActHourAllocationsWindow(affordableCareActHourAllocationsViewModel, endTaskNotifier);

            var interopHelper = new WindowInteropHelper(window);
            // The current process's main window handle becomes the native owner, so the WPF window
            // stays in front of that host window.
            var windowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            interopHelper.Owner = windowHandle;
            // Show is modeless, so this call returns while the window is still open.
            window.Show();
        }

        /// <summary>
        /// This repeats the same repository and service setup as the list launcher, so a change to
        /// one setup should be made in both.
        /// </summary>
        public void LaunchManageAffordableCareActHourAllocationDetailsWindow(int masterPRMFileNum, string employeeId,
            int payrollYear)
        {
            var dataPath = CRESessionFactory.GetCRESession().CompanyDataFolder;
            var customDescriptionsRepository = new CustomDescriptionsRepository();
            var prEmpAllocatedHoursRepository = new PREmpAllocatedHoursRepository();
            prEmpAllocatedHoursRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmployeeRepository = new PREmployeeRepository();
            prEmployeeRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmpDependentsRepository = new PREmpDependentsRepository();
            prEmpDependentsRepository.OpenSession(dataPath, masterPRMFileNum);
            var prMasterSettingsRepository = new PRMasterSettingsRepository();
            prMasterSettingsRepository.OpenSession(dataPath, masterPRMFileNum);
            var prEmpAllocatedHoursService = new PREmpAllocatedHoursService(prEmpAllocatedHoursRepository);
            var prEmployeeService = new PREmployeeService(prEmployeeRepository);
            var prEmpDependentsService = new PREmpDependentsService(prEmpDependentsRepository);
            var prMasterSettingsService = new PRMasterSettingsService(prMasterSettingsRepository);
            var affordableCareActHourAllocationsViewModel =
                new AffordableCareActHourAllocationsViewModel(customDescriptionsRepository, prEmpAllocatedHoursService,
                    prEmployeeService, prEmpDependentsService, prMasterSettingsService);

            // Only if no other syncontext is set
            if (SynchronizationContext.Current == null)
            {
                // A plain context is installed only when the thread has none, and an existing
                // context is left in place.
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            }
            //We need to have the data for getting the employee object in the next line
            affordableCareActHourAllocationsViewModel.LoadDataCommandAsync.ExecuteAsync(payrollYear, employeeId).WaitAndUnwrapException();

            // The lookup only works after the blocking load above, which waits for the command to
            // finish and rethrows any failure as its original exception. SingleOrDefault throws if
            // more than one loaded entry has this employee ID.
            var employeeViewModel =
                affordableCareActHourAllocationsViewModel.EmployeeHourAllocations.SingleOrDefault(
                    e => e.Employee == employeeId);

            // An employee missing from the loaded data, or a selected year index of -1, shows a
            // message and opens no window.
            if (employeeViewModel == null || affordableCareActHourAllocationsViewModel.SelectedYearListIndex == -1)
            {
                MessageBox.Show(Resources.IDS_ACA_FAILEDTOLAUNCHDETAILSFROMEMPLOYEESETUP);
                return;
            }

            var employeeHourAllocationDetailsViewModel =
                new AffordableCareActHourAllocationDetailsViewModel(affordableCareActHourAllocationsViewModel,
                    employeeViewModel);
            
            var window = new AffordableCareActHourAllocationDetailsWindow(employeeHourAllocationDetailsViewModel);

            var interopHelper = new WindowInteropHelper(window);
            var windowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            interopHelper.Owner = windowHandle;
            // ShowDialog blocks until the details window closes, so the caller regains control
            // only afterward.
            window.ShowDialog();
        }
    }
}
