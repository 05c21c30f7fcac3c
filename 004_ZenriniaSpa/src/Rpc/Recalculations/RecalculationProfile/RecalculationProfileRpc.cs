/*
 * Bridges recalculation profiles and their assigned recalculations to a gRPC service. The reads
 * map reply lists with ToEntities, and Get returns null when no profile is set in the reply.
 * SaveRecalculationProfileAsync sends the profile together with its full assignment list in one
 * request. Unlike the other recalculation wrappers, it offers no copy call.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

using Zenrinia.Grpc.Services.Recalculations.RecalculationProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationProfile;
public class RecalculationProfileRpc : IRecalculationProfileRpc
{
    private readonly RecalculationProfileGrpcService.RecalculationProfileGrpcServiceClient _recalculationProfileClient;

    public RecalculationProfileRpc(RecalculationProfileGrpcService.RecalculationProfileGrpcServiceClient recalculationProfileClient)
    {
        _recalculationProfileClient = recalculationProfileClient;
    }

    public async Task DeleteRecalculationProfileAsync(long id)
    {
        await _recalculationProfileClient.DeleteRecalculationProfileAsync(new DeleteRecalculationProfileRequest { Id = id });
    }

    public async Task<IEnumerable<AssignedRecalculation2>> GetAssignedRecalculationsAsync(long idRecalculationProfile)
    {
        // Assignments are fetched per profile id, not per companies group like the profile list.
        var response = await _recalculationProfileClient.GetAssignedRecalculationsAsync(new GetAssignedRecalculationsRequest { IdRecalculationProfile = idRecalculationProfile });
        return response.AssignedRecalculations.ToEntities();
    }

    public async Task<IEnumerable<RecalculationProfile2>> GetRecalculationProfilesAsync(long idCompaniesGroup)
    {
        var response = await _recalculationProfileClient.GetRecalculationProfilesAsync(new GetRecalculationProfilesRequest { IdCompaniesGroup = idCompaniesGroup });
        return response.RecalculationProfiles.ToEntities();
    }

    public async Task<RecalculationProfile2> GetRecalculationProfileAsync(long id)
    {
        var response = await _recalculationProfileClient.GetRecalculationProfileAsync(new GetRecalculationProfileRequest { Id = id });
        return response.RecalculationProfile?.ToEntity();
    }

    public async Task<RecalculationProfile2> SaveRecalculationProfileAsync(RecalculationProfile2 reclassificationSchema, IEnumerable<AssignedRecalculation2> assignedRecalculations)
    {
        var request = new SaveRecalculationProfileRequest { RecalculationProfile = reclassificationSchema.ToDto() };
        // Repeated fields in generated protobuf C# have no setter, so the assignments are appended
        // after the request is built; an empty sequence sends the profile with no assignments.
        request.AssignedRecalculations.AddRange(assignedRecalculations.ToDtos());

        var response = await _recalculationProfileClient.SaveRecalculationProfileAsync(request);
        // The returned profile comes from the reply, not from reclassificationSchema, and the
        // assignments are not returned; use GetAssignedRecalculationsAsync to read them back.
        return response.RecalculationProfile.ToEntity();
    }
}
