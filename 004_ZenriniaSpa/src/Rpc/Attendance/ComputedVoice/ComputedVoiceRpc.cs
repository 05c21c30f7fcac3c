using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.ComputedVoice;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ComputedVoice;

/// <summary>
/// Thin wrapper over the computed voice gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class ComputedVoiceRpc : IComputedVoiceRpc
{
    private readonly ComputedVoiceGrpcService.ComputedVoiceGrpcServiceClient _computedVoiceClient;

    public ComputedVoiceRpc(ComputedVoiceGrpcService.ComputedVoiceGrpcServiceClient computedVoiceClient)
    {
        _computedVoiceClient = computedVoiceClient;
    }

    public async Task<IEnumerable<ComputedVoice2>> GetComputedVoicesAsync(long idCompaniesGroup)
    {
        var response = await _computedVoiceClient
            .GetComputedVoicesAsync(new GetComputedVoicesRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.ComputedVoices.ToEntities();
    }

    public async Task<ComputedVoice2> GetComputedVoiceAsync(long id)
    {
        var response = await _computedVoiceClient
            .GetComputedVoiceAsync(new GetComputedVoiceRequest { Id = id });

        // Null when the response carries no computed voice.
        return response.ComputedVoice?.ToEntity();
    }

    public async Task DeleteComputedVoiceAsync(long id)
    {
        await _computedVoiceClient
            .DeleteComputedVoiceAsync(new DeleteComputedVoiceRequest { Id = id });
    }

    public async Task<IEnumerable<ComputedVoiceItem2>> GetComputedVoiceItemsAsync(long idComputedVoice)
    {
        var response = await _computedVoiceClient
            .GetComputedVoiceItemsAsync(new GetComputedVoiceItemsRequest { IdComputedVoice = idComputedVoice });

        return response.Items.ToEntities();
    }

    /// <summary>
    /// The voice and its items travel in one request; the voice returned comes from the response.
    /// </summary>
    public async Task<ComputedVoice2> SaveComputedVoiceAsync(ComputedVoice2 entity, IEnumerable<ComputedVoiceItem2> computedVoiceItems)
    {
        var response = await _computedVoiceClient
            .SaveComputedVoiceAsync(new SaveComputedVoiceRequest
            {
                ComputedVoice = entity.ToDto(),
                Items = { computedVoiceItems.ToDtos() }
            });

        return response.ComputedVoice.ToEntity();
    }
}
