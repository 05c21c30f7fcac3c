using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftModelProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModelProfile;

/// <summary>
/// Thin wrapper over the band shift model profile gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class BandShiftModelProfileRpc : IBandShiftModelProfileRpc
{
    private readonly BandShiftModelProfileGrpcService.BandShiftModelProfileGrpcServiceClient _bandShiftModelProfileClient;

    public BandShiftModelProfileRpc(BandShiftModelProfileGrpcService.BandShiftModelProfileGrpcServiceClient bandShiftModelProfileClient)
    {
        _bandShiftModelProfileClient = bandShiftModelProfileClient;
    }

    public async Task<IEnumerable<BandShiftModelProfile2>> GetBandShiftModelProfilesAsync(long idCompany)
    {
        var response = await _bandShiftModelProfileClient
            .GetBandShiftModelProfilesAsync(new GetBandShiftModelProfilesRequest { IdCompany = idCompany });

        return response.BandShiftModelProfiles.ToEntities();
    }

    public async Task<BandShiftModelProfile2> GetBandShiftModelProfileAsync(long idBandShiftModelProfile)
    {
        var response = await _bandShiftModelProfileClient
            .GetBandShiftModelProfileAsync(new GetBandShiftModelProfileRequest { Id = idBandShiftModelProfile });

        // Null when the response carries no band shift model profile.
        return response.BandShiftModelProfile?.ToEntity();
    }

    public async Task DeleteBandShiftMdelProfileAsync(long id)
    {
        await _bandShiftModelProfileClient
            .DeleteBandShiftModelProfileAsync(new DeleteBandShiftModelProfileRequest { Id = id });
    }

    public async Task<IEnumerable<BandShiftModelProfileItem2>> GetBandShiftModelProfileItemsAsync(long idBandShiftModelProfile)
    {
        var response = await _bandShiftModelProfileClient
            .GetBandShiftModelProfileItemsAsync(new GetBandShiftModelProfileItemsRequest { IdBandShiftModelProfile = idBandShiftModelProfile });

        return response.Items.ToEntities();
    }

    /// <summary>
    /// The profile and its items travel in one request; the profile returned comes from the response.
    /// </summary>
    public async Task<BandShiftModelProfile2> SaveBandShiftModelProfileAsync(BandShiftModelProfile2 bandShiftModelProfile, IEnumerable<BandShiftModelProfileItem2> profileItems)
    {
        var response = await _bandShiftModelProfileClient
            .SaveBandShiftModelProfileAsync(new SaveBandShiftModelProfileRequest
            {
                BandShiftModelProfile = bandShiftModelProfile.ToDto(),
                Items = { profileItems.ToDtos() }
            });

        return response.BandShiftModelProfile.ToEntity();
    }
}
