namespace Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel
{
  /// <summary>
  /// Interface for Manage Affordable Care Act Hour Allocation Details view
  /// </summary>
  public interface IAffordableCareActHourAllocationDetailsViewModelView
  {
    void ShowMessage(string message);
    void ShowError(string message);
    /// <summary>
    /// The only prompt on this view; its result is the user's choice.
    /// </summary>
    bool ShowPromptMessage(string message);
    void HandleException(System.Exception ex);
    void LogExceptionAndStackTrace(System.Exception ex);
    void ShowHelp(string helpTopic);
  }
}
