/*
 * Adapts the recalculation-action gRPC service to RecalculationAction2 entities: each method
 * builds one request, awaits one call on the client injected through the constructor and maps the
 * reply with ToEntity or ToEntities. Get tolerates a reply without an action and returns null,
 * while Copy and Save map their reply message directly.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

using Zenrinia.Grpc.Services.Recalculations.RecalculationAction;
using Zenrinia.Grpc.Shared.Extensions.Model.RecalculationActions;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationAction;
public class RecalculationActionRpc : IRecalculationActionRpc
{
    private readonly RecalculationActionGrpcService.RecalculationActionGrpcServiceClient _recalculationClient;

    public RecalculationActionRpc(RecalculationActionGrpcService.RecalculationActionGrpcServiceClient recalculationClient)
    {
        _recalculationClient = recalculationClient;
    }

    public async Task<RecalculationAction2> CopyRecalculationActionAsync(long idRecalculationAction, string copyName)
    {
        var request = new CopyRecalculationActionRequest { CopyName = copyName, IdRecalculationActionToCopy = idRecalculationAction };
        var response = await _recalculationClient.CopyRecalculationActionAsync(request);
        // Returns the newly created action from the reply, not the source identified by
        // idRecalculationAction.
        return response.RecalculationActionCreated.ToEntity();
    }

    public async Task DeleteRecalculationActionAsync(long id)
    {
        await _recalculationClient.DeleteRecalculationActionAsync(new DeleteRecalculationActionRequest { Id = id });
    }

    public async Task<IEnumerable<RecalculationAction2>> GetRecalculationActionsAsync(long idCompaniesGroup)
    {
        var response = await _recalculationClient.GetRecalculationActionsAsync(new GetRecalculationActionsRequest { IdCompaniesGroup = idCompaniesGroup });
        return response.RecalculationActions.ToEntities();
    }

    public async Task<RecalculationAction2> GetRecalculationActionAsync(long id)
    {
        var response = await _recalculationClient.GetRecalculationActionAsync(new GetRecalculationActionRequest { Id = id });
        // An unset reply message reads as null, so an unknown id gives null.
        return response.RecalculationAction?.ToEntity();
    }

    public async Task<RecalculationAction2> SaveRecalculationActionAsync(RecalculationAction2 recalculation, bool reorderActions)
    {
        // reorderActions is forwarded unchanged beside the action; this class does no ordering
        // itself and leaves it to the service.
        var request = new SaveRecalculationActionRequest { RecalculationAction = recalculation.ToDto(), ReorderActions = reorderActions };
        var response = await _recalculationClient.SaveRecalculationActionAsync(request);
        return response.RecalculationAction.ToEntity();
    }
}
