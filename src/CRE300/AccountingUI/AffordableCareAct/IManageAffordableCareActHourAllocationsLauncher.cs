namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    using System.Runtime.InteropServices;
    using Sage.CRE300.AccountingUI.Interfaces;

    /// <summary>
    /// Manage Affordable Care Act Hour Allocations
    /// </summary>
    [Guid("ed02c574-1894-49a0-9c41-9bf3a74b3610")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
    public interface IManageAffordableCareActHourAllocationsLauncher
    {
        /// <summary>
        /// Launches the Manage Affordable Care Alt Hours Alocation window.
        /// </summary>
        /// <param name="taskId">The Task ID of this window.</param>
        /// <param name="masterPRMFileNum">Master PRM File number.</param>
        /// <param name="endTaskNotifier">The notifier interface.</param>
        void LaunchManageAffordableCareActHourAllocationsWindow(short taskId, int masterPRMFileNum, IEndTaskNotifier endTaskNotifier);

        /// <summary>
        /// Launches the Manage Affordable Care Alt Hours Alocation Details window.
        /// </summary>
        /// <param name="masterPRMFileNum">Master PRM File number.</param>
        /// <param name="employeeId">Employee Id selected in Manage Affordable Care Hours window.</param>
        /// <param name="payrollYear">Selected Payroll year in Manage Affordable Care Hours window.</param>
        void LaunchManageAffordableCareActHourAllocationDetailsWindow(int masterPRMFileNum, string employeeId, int payrollYear);
    }
}
