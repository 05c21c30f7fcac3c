/*
 * Adapts the recalculation-condition gRPC service to RecalculationCondition2 entities in the same
 * way as the recalculation and action wrappers: one request is built per method, one call is
 * awaited on the constructor-injected client, and the reply is mapped back through the
 * RecalculationConditions extension methods. Exceptions from the call are not caught here.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

using Zenrinia.Grpc.Services.Recalculations.RecalculationCondition;
using Zenrinia.Grpc.Shared.Extensions.Model.RecalculationConditions;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationCondition;
public class RecalculationConditionRpc : IRecalculationConditionRpc
{
    private readonly RecalculationConditionGrpcService.RecalculationConditionGrpcServiceClient _recalculationClient;

    public RecalculationConditionRpc(RecalculationConditionGrpcService.RecalculationConditionGrpcServiceClient recalculationClient)
    {
        _recalculationClient = recalculationClient;
    }

    public async Task<RecalculationCondition2> CopyRecalculationConditionAsync(long idRecalculationCondition, string copyName)
    {
        var request = new CopyRecalculationConditionRequest { CopyName = copyName, IdRecalculationConditionToCopy = idRecalculationCondition };
        var response = await _recalculationClient.CopyRecalculationConditionAsync(request);
        // Returns the copy created by the service, read from RecalculationConditionCreated; the
        // source condition is not returned.
        return response.RecalculationConditionCreated.ToEntity();
    }

    public async Task DeleteRecalculationConditionAsync(long id)
    {
        await _recalculationClient.DeleteRecalculationConditionAsync(new DeleteRecalculationConditionRequest { Id = id });
    }

    public async Task<IEnumerable<RecalculationCondition2>> GetRecalculationConditionsAsync(long idCompaniesGroup)
    {
        var response = await _recalculationClient.GetRecalculationConditionsAsync(new GetRecalculationConditionsRequest { IdCompaniesGroup = idCompaniesGroup });
        return response.RecalculationConditions.ToEntities();
    }

    public async Task<RecalculationCondition2> GetRecalculationConditionAsync(long id)
    {
        var response = await _recalculationClient.GetRecalculationConditionAsync(new GetRecalculationConditionRequest { Id = id });
        // Returns null rather than throwing when the reply carries no condition, since an unset
        // protobuf message field reads as null.
        return response.RecalculationCondition?.ToEntity();
    }

    public async Task<RecalculationCondition2> SaveRecalculationConditionAsync(RecalculationCondition2 recalculation, bool reorderConditions)
    {
        // The reorderConditions flag travels in the same request as the condition, so reordering
        // and saving are one call, not two.
        var request = new SaveRecalculationConditionRequest { RecalculationCondition = recalculation.ToDto(), ReorderConditions = reorderConditions };
        var response = await _recalculationClient.SaveRecalculationConditionAsync(request);
        return response.RecalculationCondition.ToEntity();
    }
}
