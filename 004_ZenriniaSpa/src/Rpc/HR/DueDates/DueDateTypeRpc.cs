using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.DueDateTypes;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.DueDates;

/// <summary>
/// Thin wrapper over the due date type gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class DueDateTypeRpc : IDueDateTypeRpc
{
    private readonly DueDateTypeGrpcService.DueDateTypeGrpcServiceClient _dueDateTypeClient;

    public DueDateTypeRpc(DueDateTypeGrpcService.DueDateTypeGrpcServiceClient dueDateTypeClient)
    {
        _dueDateTypeClient = dueDateTypeClient;
    }

    public async Task<IEnumerable<DueDateType>> GetDueDateTypesAsync(long idCompaniesGroup)
    {
        var response = await _dueDateTypeClient
            .GetDueDateTypesAsync(new GetDueDateTypesRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.DueDateTypes.ToEntities();
    }

    public async Task<DueDateType> GetDueDateTypeAsync(long id)
    {
        var response = await _dueDateTypeClient
            .GetDueDateTypeAsync(new GetDueDateTypeRequest { Id = id });

        // Null when the response carries no due date type.
        return response.DueDateType?.ToEntity();
    }

    public async Task DeleteDueDateTypeAsync(long id)
    {
        await _dueDateTypeClient
            .DeleteDueDateTypeAsync(new DeleteDueDateTypeRequest { Id = id });
    }

    public async Task<DueDateType> SaveDueDateTypeAsync(DueDateType dueDateType)
    {
        var response = await _dueDateTypeClient
            .SaveDueDateTypeAsync(new SaveDueDateTypeRequest { DueDateType = dueDateType.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.DueDateType.ToEntity();
    }
}
