using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a payment batch: the entity's own fields, copied from it.
/// </summary>
public class PaymentBatchDataView : PaymentBatch
{
    public PaymentBatchDataView()
    {
    }

    public PaymentBatchDataView(PaymentBatch entity)
    {
        entity.CopyTo(this);
    }
}
