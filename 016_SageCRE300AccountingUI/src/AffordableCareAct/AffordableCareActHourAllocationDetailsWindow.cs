using System;
using System.Windows;
using System.Windows.Controls;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// One employee's hour allocation and dependents for a payroll year, built in code.
    /// </summary>
    public class AffordableCareActHourAllocationDetailsWindow : Window, IAffordableCareActHourAllocationDetailsViewModelView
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
            panel.Children.Add(new DataGrid { IsReadOnly = true, ItemsSource = detailsViewModel.Dependents });
            Content = panel;
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(this, message, Title);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public bool ShowPromptMessage(string message)
        {
            return MessageBox.Show(this, message, Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public void HandleException(Exception ex)
        {
            LogExceptionAndStackTrace(ex);
            ShowError(ex.Message);
        }

        public void LogExceptionAndStackTrace(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }

        public void ShowHelp(string helpTopic)
        {
            System.Windows.Forms.Help.ShowHelp(null, "RM.chm", System.Windows.Forms.HelpNavigator.Topic, helpTopic);
        }
    }
}
