namespace Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel
{
  /// <summary>
  /// Interface for Manage Affordable Care Act Hour Allocations view
  /// </summary>
  public interface IAffordableCareActHourAllocationsViewModelView
  {
    void ShowMessage(string message);
    void ShowError(string message);
    /// <summary>
    /// Unlike ShowMessage and ShowError, this asks the user and returns the answer, so the caller
    /// can branch on it.
    /// </summary>
    bool ShowConfirmation(string message, string caption);
    void HandleException(System.Exception ex);
    void LogExceptionAndStackTrace(System.Exception ex);
    /// <summary>
    /// Lets the view model ask the view to refresh its footer totals.
    /// </summary>
    void UpdateFooterTotals();
    void ShowHelp(string helpTopic);
  }
}
