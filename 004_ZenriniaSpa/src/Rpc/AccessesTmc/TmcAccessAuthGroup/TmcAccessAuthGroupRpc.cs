/*
 * Adapts access auth group operations on domain entities to a gRPC client. Each method wraps its
 * arguments in a request message, awaits the matching remote call, and turns any returned DTOs
 * into domain entities through extension methods. The only state is the injected client.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessAuthGroup;
using Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessAuthGroup;

using TmcAccessAuthGroup = Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessAuthGroup;

public class TmcAccessAuthGroupRpc : ITmcAccessAuthGroupRpc
{
    private readonly TmcAccessAuthGroupGrpcService.TmcAccessAuthGroupGrpcServiceClient _tmcAccessAuthGroupClient;


    public TmcAccessAuthGroupRpc(TmcAccessAuthGroupGrpcService.TmcAccessAuthGroupGrpcServiceClient tmcAccessAuthGroupClient)
    {
        _tmcAccessAuthGroupClient = tmcAccessAuthGroupClient;
    }


    public async Task DeleteTmcAccessAuthGroupAsync(long id)
    {
        // The response is discarded, so the task just completes once the remote call returns.
        await _tmcAccessAuthGroupClient.DeleteTmcAccessAuthGroupAsync(new DeleteTmcAccessAuthGroupRequest { Id = id });
    }


    public async Task<IEnumerable<TmcAccessAuthGroup>> GetTmcAccessAuthGroupsAsync(long idCompany)
    {
        var responseData = await _tmcAccessAuthGroupClient.GetTmcAccessAuthGroupsAsync(new GetTmcAccessAuthGroupsRequest { IdCompany = idCompany });


        // Groups are fetched per company and converted as a whole collection.
        return responseData.TmcAccessAuthGroups.ToEntities();
    }


    public async Task<TmcAccessAuthGroup> GetTmcAccessAuthGroupAsync(long id)
    {
        var responseData = await _tmcAccessAuthGroupClient.GetTmcAccessAuthGroupAsync(new GetTmcAccessAuthGroupRequest { Id = id });


        // If the response carries no group, this returns null instead of throwing.
        return responseData.TmcAccessAuthGroup?.ToEntity();
    }


    public async Task<TmcAccessAuthGroup> SaveTmcAccessAuthGroupAsync(TmcAccessAuthGroup entity)
    {
        var saveRequest = new SaveTmcAccessAuthGroupRequest { TmcAccessAuthGroup = entity.ToDto() };

        var responseData = await _tmcAccessAuthGroupClient.SaveTmcAccessAuthGroupAsync(saveRequest);


        // Returns the entity built from the server's response, not the entity passed in.
        return responseData.TmcAccessAuthGroup.ToEntity();
    }
}
