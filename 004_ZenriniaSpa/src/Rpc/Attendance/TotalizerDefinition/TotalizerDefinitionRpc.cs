using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.TotalizerDefinition;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.TotalizerDefinition;

/// <summary>
/// Thin wrapper over the totalizer definition gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class TotalizerDefinitionRpc : ITotalizerDefinitionRpc
{
    private readonly TotalizerDefinitionGrpcService.TotalizerDefinitionGrpcServiceClient _totalizerDefinitionClient;

    public TotalizerDefinitionRpc(TotalizerDefinitionGrpcService.TotalizerDefinitionGrpcServiceClient totalizerDefinitionClient)
    {
        _totalizerDefinitionClient = totalizerDefinitionClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2>> GetTotalizerDefinitionsAsync(long idCompaniesGroup)
    {
        var response = await _totalizerDefinitionClient
            .GetTotalizerDefinitionsAsync(new GetTotalizerDefinitionsRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.TotalizerDefinitions.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2> GetTotalizerDefinitionAsync(long id)
    {
        var response = await _totalizerDefinitionClient
            .GetTotalizerDefinitionAsync(new GetTotalizerDefinitionRequest { Id = id });

        // Null when the response carries no totalizer definition.
        return response.TotalizerDefinition?.ToEntity();
    }

    public async Task DeleteTotalizerDefinitionAsync(long id)
    {
        await _totalizerDefinitionClient
            .DeleteTotalizerDefinitionAsync(new DeleteTotalizerDefinitionRequest { Id = id });
    }

    public async Task<IEnumerable<TotalizerVoice2>> GetTotalizerVoicesAsync(long idTotalizerDefinitions)
    {
        var response = await _totalizerDefinitionClient
            .GetTotalizerVoicesAsync(new GetTotalizerVoicesRequest { IdTotalizerDefinition = idTotalizerDefinitions });

        return response.TotalizerVoices.ToEntities();
    }

    /// <summary>
    /// The definition and its voices travel in one request; the definition returned comes from the
    /// response.
    /// </summary>
    public async Task<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2> SaveTotalizerDefinitionAsync(
        Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2 entity,
        IEnumerable<TotalizerVoice2> voices)
    {
        var response = await _totalizerDefinitionClient
            .SaveTotalizerDefinitionAsync(new SaveTotalizerDefinitionRequest
            {
                TotalizerDefinition = entity.ToDto(),
                Voices = { voices.ToDtos() }
            });

        return response.TotalizerDefinition.ToEntity();
    }
}
