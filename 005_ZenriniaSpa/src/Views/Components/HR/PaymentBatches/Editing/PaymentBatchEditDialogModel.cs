using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;

public class PaymentBatchEditDialogModel
{
    public List<PaymentItemData> GridData { get; set; } = new();
    public List<long> IdPaymentBatchItemsDeleted { get; set; } = new();

    public PaymentBatchEditDialogModel()
    {
        PaymentBatch = new PaymentBatch();
        PaymentBatchItems = new List<PaymentBatchItem>();
    }

    public PaymentBatchEditDialogModel(
        PaymentBatch paymentBatch,
        IEnumerable<PaymentBatchItem> paymentBatchItems,
        IEnumerable<Employee2> employees)
    {
        PaymentBatch = paymentBatch;
        PaymentBatchItems = paymentBatchItems.ToList();

        // GridData is built in the same order as the items, one row per item of the list (whose
        // items the rows' SourceItem are, not new ones from enumerating the sequence again).
        foreach (var item in PaymentBatchItems)
        {
            // Single throws when no employee or more than one employee matches the item's
            // IdEmployee, so every batch item needs exactly one employee in the list.
            var employee = employees
                .Where(o => o.Id == item.IdEmployee)
                .Single();

            var data = new PaymentItemData(item, employee);            
            GridData.Add(data);
        }
    }

    public PaymentBatch PaymentBatch { get; set; }
    public List<PaymentBatchItem> PaymentBatchItems { get; set; }

    /// <summary>
    /// An Id of zero marks a batch that has not been stored yet.
    /// </summary>
    public bool IsNewEntity => PaymentBatch.Id == 0;
}

public class PaymentBatchEditDialogModelValidator : AbstractValidator<PaymentBatchEditDialogModel>
{
    public PaymentBatchEditDialogModelValidator()
    {
    }
}
