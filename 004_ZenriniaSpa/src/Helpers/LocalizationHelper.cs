using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Builds user messages that combine translated texts with data.
/// </summary>
public static class LocalizationHelper
{
    /// <summary>
    /// The message for an expense entry saved without the attachment its causal asks for above
    /// a given amount, e.g. "Fuel - Attachments: Generic field required (> 50.00)".
    /// </summary>
    public static string GetErrorMessageForExpenseRequiredAttachment(ExpenseCausal2 expenseCausal)
    {
        return $"{expenseCausal.Name} - {AppStrings.Commons_Attachments}: {AppStrings.Validation_GenericFieldRequired} (> {expenseCausal.AttachmentRequiredForAmountOver:N2})";
    }
}
