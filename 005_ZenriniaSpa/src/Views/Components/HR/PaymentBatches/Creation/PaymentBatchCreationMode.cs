namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation;

/// <summary>
/// Whether the payments go into a new batch or are added to an existing one.
/// </summary>
public enum PaymentBatchCreationMode
{
    CreateNewBatch,

    AddToExistingBatch
}
