namespace Sage.CRE300.AccountingUI.AffordableCareAct.ViewModel
{
  /// <summary>
  /// Kinds of Affordable Care Act employee information
  /// </summary>
  public enum EmployeeInformationType
  {
    /// <summary>
    /// The values are set explicitly, so keep each number fixed when adding or reordering members.
    /// </summary>
    ACAStatus = 0,
    ACASafeHarbor = 1,
    ACACoverage = 2,
    ACAPremiumShare = 3,
  }
}
