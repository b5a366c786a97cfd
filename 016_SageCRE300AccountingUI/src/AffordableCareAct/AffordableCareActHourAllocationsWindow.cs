using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;
using Sage.CRE300.AccountingUI.Interfaces;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// The list of employees' hour allocations for a payroll year, built in code. The host is
    /// asked before the window closes and told when it has closed.
    /// </summary>
    public class AffordableCareActHourAllocationsWindow : Window, IAffordableCareActHourAllocationsViewModelView
    {
        private readonly AffordableCareActHourAllocationsViewModel _viewModel;
        private readonly IEndTaskNotifier _endTaskNotifier;
        private readonly ComboBox _years = new ComboBox();
        private readonly DataGrid _grid = new DataGrid();

        public AffordableCareActHourAllocationsWindow(AffordableCareActHourAllocationsViewModel viewModel, IEndTaskNotifier endTaskNotifier)
        {
            _viewModel = viewModel;
            _endTaskNotifier = endTaskNotifier;
            _viewModel.View = this;
            Title = "Manage Affordable Care Act Hour Allocations";
            Width = 640;
            Height = 480;
            _grid.IsReadOnly = true;
            _grid.ItemsSource = _viewModel.EmployeeHourAllocations;
            _years.SelectionChanged += (sender, e) => Load((int)_years.SelectedItem);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(_years, Dock.Top);
            panel.Children.Add(_years);
            panel.Children.Add(_grid);
            Content = panel;
            Loaded += (sender, e) => Load(_viewModel.CurrentPayrollYear);
        }

        private void Load(int payrollYear)
        {
            try
            {
                _viewModel.LoadDataCommandAsync.ExecuteAsync(payrollYear, null).Wait();
                if (_years.ItemsSource != _viewModel.PayrollYears)
                {
                    _years.ItemsSource = _viewModel.PayrollYears;
                    _years.SelectedIndex = _viewModel.SelectedYearListIndex;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = !_endTaskNotifier.BeforeEndTask();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _endTaskNotifier.EndTask();
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(this, message, Title);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public bool ShowConfirmation(string message, string caption)
        {
            return MessageBox.Show(this, message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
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

        public void UpdateFooterTotals()
        {
            _grid.Items.Refresh();
        }

        public void ShowHelp(string helpTopic)
        {
            System.Windows.Forms.Help.ShowHelp(null, "RM.chm", System.Windows.Forms.HelpNavigator.Topic, helpTopic);
        }
    }
}
