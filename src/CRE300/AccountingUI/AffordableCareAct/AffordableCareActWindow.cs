/*
 * Gives both hour-allocation windows their dialogs: messages, errors and yes/no questions shown in
 * boxes owned by the window, with the window title as caption except where a caption is passed,
 * plus logging and help.
 */
using System;
using System.Windows;

namespace Sage.CRE300.AccountingUI.AffordableCareAct
{
    /// <summary>
    /// What the hour-allocation windows show their view models in common: messages, errors,
    /// questions and help.
    /// </summary>
    public abstract class AffordableCareActWindow : Window
    {
        public void ShowMessage(string message)
        {
            MessageBox.Show(this, message, Title);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(this, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        protected bool Ask(string message, string caption)
        {
            return MessageBox.Show(this, message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public void HandleException(Exception ex)
        {
            // Logged first: ex.ToString() adds the type, stack trace and inner exceptions, while
            // the box shows only the message.
            LogExceptionAndStackTrace(ex);
            ShowError(ex.Message);
        }

        public void LogExceptionAndStackTrace(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }

        public void ShowHelp(string helpTopic)
        {
            // The help file is named RM.chm with no folder, and no parent control is given.
            System.Windows.Forms.Help.ShowHelp(null, "RM.chm", System.Windows.Forms.HelpNavigator.Topic, helpTopic);
        }
    }
}
