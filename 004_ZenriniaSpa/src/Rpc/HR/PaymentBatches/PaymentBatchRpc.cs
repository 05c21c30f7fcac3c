/*
 * Maps payment batch operations onto a gRPC client: listing per company, loading a batch with its
 * items, deleting, saving a batch with item changes and requesting an XML export. Saving sends the
 * batch, the items to keep and the ids of the items to remove in one request, so a partial edit
 * reaches the server all at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.PaymentBatches;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Commons;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.PaymentBatches;

public class PaymentBatchRpc : IPaymentBatchRpc
{
    private readonly PaymentBatchGrpcService.PaymentBatchGrpcServiceClient _paymentBatchClient;

    public PaymentBatchRpc(PaymentBatchGrpcService.PaymentBatchGrpcServiceClient paymentBatchClient)
    {
        _paymentBatchClient = paymentBatchClient;
    }

    public async Task<IEnumerable<PaymentBatch>> GetPaymentBatchesAsync(long idCompany)
    {
        var response = await _paymentBatchClient
            .GetPaymentBatchesAsync(new GetPaymentBatchesRequest { IdCompany = idCompany });

        return response.PaymentBatches.ToEntities();
    }

    public async Task<(PaymentBatch, IEnumerable<PaymentBatchItem>)> GetPaymentBatchAsync(long id)
    {
        var response = await _paymentBatchClient
            .GetPaymentBatchAsync(new GetPaymentBatchRequest { Id = id });

        // A missing batch puts null in the first tuple slot, while the item list is at worst
        // empty, since repeated fields are never null.
        return (response.PaymentBatch?.ToEntity(), response.Items.ToEntities());
    }

    public async Task DeletePaymentBatchAsync(long id)
    {
        await _paymentBatchClient
            .DeletePaymentBatchAsync(new DeletePaymentBatchRequest { Id = id });
    }

    public async Task<ExportPaymentBatchToXmlResult> ExportPaymentBatchToXmlAsync(long idPaymentBatch)
    {
        var request = new ExportPaymentBatchToXmlRequest { IdPaymentBatch = idPaymentBatch };
        var response = await _paymentBatchClient.ExportPaymentBatchToXmlAsync(request);
        
        // Errors and Ticket are copied straight from the reply into the result; nothing here
        // checks whether errors were reported.
        return new ExportPaymentBatchToXmlResult { Errors = response.Errors, Ticket = response.Ticket };
    }

    public async Task<PaymentBatch> SavePaymentBatchAsync(PaymentBatch paymentBatch, IEnumerable<PaymentBatchItem> items, IEnumerable<long> idPaymentBatchItemsToDelete)
    {
        var request = new SavePaymentBatchRequest { PaymentBatch = paymentBatch.ToDto() };
        request.Items.AddRange(items.ToDtos());
        // Item removals are sent as ids, separate from the item objects.
        request.IdPaymentBatchItemsToDelete.AddRange(idPaymentBatchItemsToDelete);
            
        var response = await _paymentBatchClient.SavePaymentBatchAsync(request);
        return response.PaymentBatch.ToEntity();
    }
}
