/*
 * Declares a bool-returning check before ending a task, and the end call.
 */
namespace Sage.CRE300.AccountingUI.Interfaces
{
    public interface IEndTaskNotifier
    {
        bool BeforeEndTask();
        void EndTask();
    }
}
