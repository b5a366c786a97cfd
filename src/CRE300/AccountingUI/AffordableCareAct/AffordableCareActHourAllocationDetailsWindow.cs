/*
 * Builds a read-only view of one employee row. The view model is given this window as its view,
 * and the title is made from the row's employee, name and payroll year. A disabled check box and a
 * read-only grid show the self-insured flag and the dependents, and prompts use the window title
 * as their caption.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// One employee's hour allocation and dependents for a payroll year, built in code.
    /// </summary>
    public class AffordableCareActHourAllocationDetailsWindow : AffordableCareActWindow, IAffordableCareActHourAllocationDetailsViewModelView
    {
        public AffordableCareActHourAllocationDetailsWindow(AffordableCareActHourAllocationDetailsViewModel detailsViewModel)
        {
            detailsViewModel.View = this;
            Title = string.Format("{0} {1} - {2}", detailsViewModel.EmployeeAllocation.Employee,
                detailsViewModel.EmployeeAllocation.EmployeeName, detailsViewModel.EmployeeAllocation.PayrollYear);
            Width = 480;
            Height = 360;
            StackPanel panel = new StackPanel();
            panel.Children.Add(new CheckBox { Content = "Self-insured", IsChecked = detailsViewModel.EmployeeAllocation.SelfInsured, IsEnabled = false });
            panel.Children.Add(new Label { Content = "Dependents" });
            // The grid shows the dependents list fetched once when the view model was built; it
            // isn't reloaded here.
            panel.Children.Add(new DataGrid { IsReadOnly = true, ItemsSource = detailsViewModel.Dependents });
            Content = panel;
        }

        public bool ShowPromptMessage(string message)
        {
            return Ask(message, Title);
        }
    }
}
