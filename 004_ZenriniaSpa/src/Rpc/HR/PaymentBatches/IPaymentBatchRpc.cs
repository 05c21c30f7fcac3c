/*
 * Declares payment batch operations. A batch is read together with its items as a tuple, saved
 * together with its items and a list of item ids to delete, and exported to XML by batch id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.PaymentBatches;

public interface IPaymentBatchRpc
{
    Task<IEnumerable<PaymentBatch>> GetPaymentBatchesAsync(long idCompaniesGroup);
    Task<(PaymentBatch paymentBatch, IEnumerable<PaymentBatchItem> items)> GetPaymentBatchAsync(long id);
    Task DeletePaymentBatchAsync(long id);
    Task<ExportPaymentBatchToXmlResult> ExportPaymentBatchToXmlAsync(long idPaymentBatch);
    Task<PaymentBatch> SavePaymentBatchAsync(PaymentBatch paymentBatch, IEnumerable<PaymentBatchItem> items, IEnumerable<long> idPaymentBatchItemToDelete);
}
