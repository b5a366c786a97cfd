namespace Sage.CRE300.AccountingUI.ReceiveableElectronicPayments.ViewModel
{
    /// <summary>
    /// The view models that the payments views' contracts name; nothing builds them yet.
    /// </summary>
    public class CreateCashPaymentViewModel
    {
    }

    public class ARPaymentLinkViewModel
    {
    }

    public class PaymentViewModel
    {
    }

    public class ARDepositItemLinkViewModel
    {
    }
}

namespace Sage.CRE300.AccountingUI.ReceiveableElectronicPayments.ViewModel.Helpers
{
    /// <summary>
    /// The result of a payment helper call, as the helper contract names it.
    /// </summary>
    public class SPSAndREPHelperStatus
    {
    }
}
