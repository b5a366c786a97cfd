/*
 * Shows the list view model's rows in a read-only grid under a year list. All loading goes through
 * Load, which runs the view model's load command and sends any exception to HandleException.
 * Closing is vetoed unless the end-task notifier agrees, and the notifier is told once the window
 * has closed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel;
using Sage.CRE300.AccountingUI.Interfaces;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// The list of employees' hour allocations for a payroll year, built in code. The host is
    /// asked before the window closes and told when it has closed.
    /// </summary>
    public class AffordableCareActHourAllocationsWindow : AffordableCareActWindow, IAffordableCareActHourAllocationsViewModelView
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
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(_years, Dock.Top);
            panel.Children.Add(_years);
            panel.Children.Add(_grid);
            Content = panel;
            Loaded += (sender, e) =>
            {
                // The current year loads first; then choosing a year in the list loads that year.
                Load(_viewModel.CurrentPayrollYear);
                // Bound only after the first load, because each load replaces PayrollYears with a
                // new list; binding earlier would show the empty list from the view model's
                // constructor.
                _years.ItemsSource = _viewModel.PayrollYears;
                // This is -1 when the current year has no allocations, which leaves nothing
                // selected; it is set before the handler below is attached, so it doesn't start a
                // second load.
                _years.SelectedIndex = _viewModel.SelectedYearListIndex;
                _years.SelectionChanged += (s, args) => Load((int)_years.SelectedItem);
            };
        }

        private void Load(int payrollYear)
        {
            try
            {
                // The command hands back a finished task, and an exception from loading is thrown
                // from the call itself rather than wrapped in an AggregateException, so its own
                // message reaches the error box.
                _viewModel.LoadDataCommandAsync.ExecuteAsync(payrollYear, null).Wait();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Set after the base call, so the notifier's answer replaces any Cancel value set by
            // Closing handlers.
            e.Cancel = !_endTaskNotifier.BeforeEndTask();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _endTaskNotifier.EndTask();
        }

        public bool ShowConfirmation(string message, string caption)
        {
            return Ask(message, caption);
        }

        public void UpdateFooterTotals()
        {
            _grid.Items.Refresh();
        }
    }
}
