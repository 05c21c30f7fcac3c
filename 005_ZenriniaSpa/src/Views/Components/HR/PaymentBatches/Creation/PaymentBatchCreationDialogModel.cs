/*
 * Holds the dialog's editable state: the draft batch and its items, the chosen creation mode, the
 * target batch id and the existing batches offered for selection.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation;

public class PaymentBatchCreationDialogModel {
    public IEnumerable<LongValueLabel> ExistingPaymentBatches { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Pairs each creation mode with its label for the radio group; the dialog switches fields on
    /// the selected value.
    /// </summary>
    public IEnumerable<ValueLabelItem> CreationModes { get; } = new ValueLabelItem[] {
        new ValueLabelItem(PaymentBatchCreationMode.CreateNewBatch, MainStrings.PaymentBatchCreationDialog_CreateNewBatch),
        new ValueLabelItem(PaymentBatchCreationMode.AddToExistingBatch, MainStrings.PaymentBatchCreationDialog_AddToExistingBatch)
    };

    public PaymentBatchCreationDialogModel() {
        PaymentBatch = new PaymentBatch();
        PaymentBatchItems = new List<PaymentBatchItem>();
    }

    public PaymentBatchCreationDialogModel(PaymentBatch paymentBatch, IEnumerable<PaymentBatchItem> paymentBatchItems) {
        PaymentBatch = paymentBatch;
        // ToList gives the model its own list, which ConfirmDialog reads as the items to save or
        // add.
        PaymentBatchItems = paymentBatchItems.ToList();
    } 

    public PaymentBatch PaymentBatch { get; set; }

    public PaymentBatchCreationMode SelectedCreationMode { get; set; }

    public List<PaymentBatchItem> PaymentBatchItems { get; set; }

    public long? IdTargetPaymentBatch { get; set; }

    /// <summary>
    /// An Id of 0 is read as a batch that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => PaymentBatch.Id == 0;

}
