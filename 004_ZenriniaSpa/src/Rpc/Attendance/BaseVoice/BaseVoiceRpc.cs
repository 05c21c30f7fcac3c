using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.BaseVoice;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.BaseVoice;

/// <summary>
/// Thin wrapper over the base voice gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class BaseVoiceRpc : IBaseVoiceRpc
{
    private readonly BaseVoiceGrpcService.BaseVoiceGrpcServiceClient _baseVoiceClient;

    public BaseVoiceRpc(BaseVoiceGrpcService.BaseVoiceGrpcServiceClient baseVoiceClient)
    {
        _baseVoiceClient = baseVoiceClient;
    }

    public async Task<IEnumerable<BaseVoice2>> GetBaseVoicesAsync(long idCompaniesGroup)
    {
        var response = await _baseVoiceClient
            .GetBaseVoicesAsync(new GetBaseVoicesRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.BaseVoices.ToEntities();
    }

    public async Task<BaseVoice2> GetBaseVoiceAsync(long id)
    {
        var response = await _baseVoiceClient
            .GetBaseVoiceAsync(new GetBaseVoiceRequest { Id = id });

        // Null when the response carries no base voice.
        return response.BaseVoice?.ToEntity();
    }

    public async Task DeleteBaseVoiceAsync(long id)
    {
        await _baseVoiceClient
            .DeleteBaseVoiceAsync(new DeleteBaseVoiceRequest { Id = id });
    }

    public async Task<BaseVoice2> SaveBaseVoiceAsync(BaseVoice2 baseVoice)
    {
        var response = await _baseVoiceClient
            .SaveBaseVoiceAsync(new SaveBaseVoiceRequest { BaseVoice = baseVoice.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.BaseVoice.ToEntity();
    }
}
