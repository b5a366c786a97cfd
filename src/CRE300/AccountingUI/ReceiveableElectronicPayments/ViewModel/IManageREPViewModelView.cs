/*
 * Declares the callbacks that each receivable electronic payment window or dialog offers, so other
 * code can show messages and errors, ask prompts that return a bool, pass exceptions on, and open
 * or close child dialogs. Some dialogs return an ARDepositItemKey when launched or closed and
 * others return a bool, while IMenuOptionViewModel describes a menu entry with its help topic.
 */
namespace Sage.CRE300.AccountingUI.ReceiveableElectronicPayments.ViewModel
{
    /// <summary>
    /// Interface to show the Create New dialogbox.
    /// </summary>
    public interface ICreateNewREPViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        void HandleException(System.Exception ex);
    }

    /// <summary>
    /// Interface to close Manage REP view.
    /// </summary>
    public interface IManageREPViewModelView
    {
        void CloseWindow();
        void ShowHelp(string helpTopic);
    }

    /// <summary>
    /// CloseDialog hands back an ARDepositItemKey, where
    /// ICustomerPaymentsDistributionsViewModelView closes with a bool.
    /// </summary>
    public interface ICustomerPaymentsViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        bool ShowMessagePrompt(string message, string caption);
        void HandleException(System.Exception ex);
        void LaunchAttachmentWindow();
        void UpdateAllocations();
        void CloseDialog(AccountingCore.Entities.ARDepositItemKey depositItemKey);
    }

    public interface IARPaymentLinkViewModelView
    {
        /// <summary>
        /// The optional error flag defaults to false, so a call with only a message does not pass
        /// it as an error.
        /// </summary>
        void ShowMessage(string message, bool error = false);
        void CloseView(AccountingCore.Entities.ARDepositItemKey key);
    }

    public interface IUnlinkedREPViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        bool ShouldContinuePrompt(string message);
        void HandleException(System.Exception ex);
        /// <summary>
        /// Each launch takes a prepared view model and returns an ARDepositItemKey instead of a
        /// bool.
        /// </summary>
        AccountingCore.Entities.ARDepositItemKey LaunchCashPaymentsDialog(CreateCashPaymentViewModel viewModel);
        AccountingCore.Entities.ARDepositItemKey LaunchARPaymentLinkDialog(ARPaymentLinkViewModel viewModel);
    }

    public interface IManageARDepositItemViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        void HandleException(System.Exception ex);
        /// <summary>
        /// These return a bool, unlike the key-returning launches in IUnlinkedREPViewModelView.
        /// </summary>
        bool ShowPaymentView(PaymentViewModel viewmodel);
        bool LaunchLinkDialog(ARDepositItemLinkViewModel viewmodel);
    }

    public interface IPaymentViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        bool ShowMessageWithResult(string message);
        void HandleException(System.Exception ex);
    }

    public interface ICustomerPaymentsDistributionsViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        bool ShowMessagePrompt(string message, string caption);
        void HandleException(System.Exception ex);
        void UpdateAllocations();
        void CloseDialog(bool success);
    }

    public interface IElectronicAccountSettingsViewModelView
    {
        void ShowErrorMessage(string message);
        void ShowMessage(string message);
        void HandleException(System.Exception ex);
    }

    public interface IMenuOptionViewModel
    {
        /// <summary>
        /// Name and Title can be set; IsHelpAvailable and HelpTopic are get-only through this
        /// interface.
        /// </summary>
        string Name { get; set; }
        string Title { get; set; }
        bool IsHelpAvailable { get; }
        string HelpTopic { get; }
    }
}
