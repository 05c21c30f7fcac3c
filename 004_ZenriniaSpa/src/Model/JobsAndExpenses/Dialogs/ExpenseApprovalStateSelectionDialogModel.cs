/*
 * Holds the approval state picked in a dialog, which stays null until one is set.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Model.JobsAndExpenses.Dialogs
{
    public class ExpenseApprovalStateSelectionDialogModel
    {
        public ExpenseApprovalState2? SelectedApprovalState { get; set; }
    }
}
