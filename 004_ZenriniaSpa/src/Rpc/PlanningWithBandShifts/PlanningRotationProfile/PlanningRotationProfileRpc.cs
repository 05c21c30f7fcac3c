/*
 * Wraps the generated gRPC client for planning rotation profiles, their periods and the bindings
 * of each period. Domain entities are converted to request DTOs, and response DTOs are converted
 * back into entities. A profile is saved together with its periods and a period together with its
 * bindings. Periods are read back by profile id and bindings by period id. The class keeps no
 * state beyond the injected client.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Dto;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;

public class PlanningRotationProfileRpc : IPlanningRotationProfileRpc
{
    /// <summary>
    /// Set from the constructor argument, which is the same generated client type referred to by
    /// its short name.
    /// </summary>
    private readonly global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile.PlanningRotationProfileGrpcService.PlanningRotationProfileGrpcServiceClient _planningRotationProfileClient;

    public PlanningRotationProfileRpc(PlanningRotationProfileGrpcService.PlanningRotationProfileGrpcServiceClient plannginRotationProfileClient)
    {
        _planningRotationProfileClient = plannginRotationProfileClient;
    }

    #region Crud PlanningRotationProfile

    /// <summary>
    /// Deletes by id only, and nothing from the response is read.
    /// </summary>
    public async Task DeletePlanningRotationProfileAsync(long id)
    {
        var request = new DeletePlanningRotationProfileRequest
        {
            Id = id
        };
        await _planningRotationProfileClient.DeletePlanningRotationProfileAsync(request);
    }

    public async Task<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlanningRotationProfile2?> GetPlanningRotationProfileAsync(long id)
    {
        var request = new GetPlanningRotationProfileRequest
        {
            Id = id
        };
        var dto = (await _planningRotationProfileClient.GetPlanningRotationProfileAsync(request)).PlanningRotationProfile;
        // A message field left unset in a protobuf response is null in C#. The null-conditional
        // operator therefore turns a missing profile into a null result instead of an exception.
        return dto?.ToEntity();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlanningRotationProfile2>> GetPlanningRotationProfilesAsync(long idCompany)
    {
        var request = new GetPlanningRotationProfilesRequest
        {
            IdCompany = idCompany
        };
        var dtos = (await _planningRotationProfileClient.GetPlanningRotationProfilesAsync(request)).PlanningRotationProfiles;
        // ToEntities converts the repeated field, and the result is returned as an IEnumerable
        // without being copied into an array here.
        return dtos.ToEntities();
    }

    public async Task<IEnumerable<PlanningRotationPeriod2>> GetPlanningRotationPeriodsAsync(long idPlanningRotationProfile)
    {
        var request = new GetPlanningRotationPeriodsRequest
        {
            IdPlanningRotationProfile = idPlanningRotationProfile
        };
        // Periods are looked up by the id of their parent profile.
        var dtos = (await _planningRotationProfileClient.GetPlanningRotationPeriodsAsync(request)).PlanningRotationPeriods;
        return dtos.ToEntities();
    }

    public async Task<IEnumerable<PlanningRotationBinding2>> GetPlanningRotationBindingsAsync(long idPlanningRotationPeriod)
    {
        var request = new GetPlanningRotationBindingsRequest
        {
            IdPlanningRotationPeriod = idPlanningRotationPeriod
        };
        // Bindings are looked up by the id of their parent period, one level below periods.
        var dtos = (await _planningRotationProfileClient.GetPlanningRotationBindingsAsync(request)).PlanningRotationBindings;
        return dtos.ToEntities();
    }

    /// <summary>
    /// Saves one period together with its bindings in a single request. The bindings go into a
    /// repeated field with no setter, so they are appended after the request is built.
    /// </summary>
    public async Task<PlanningRotationPeriod2> SavePlanningRotationPeriodAsync(PlanningRotationPeriod2 entity, IEnumerable<PlanningRotationBinding2> items)
    {
        var request = new SavePlanningRotationPeriodRequest
        {
            PlanningRotationPeriod = entity.ToDto(),
        };
        request.PlanningRotationBindings.AddRange(items.ToDtos());
        var dto = (await _planningRotationProfileClient.SavePlanningRotationPeriodAsync(request)).PlanningRotationPeriod;
        // Returns the entity built from the server's reply, not the argument that was passed in.
        return dto.ToEntity();

    }

    /// <summary>
    /// Same pattern one level up: the profile travels with its periods, and the returned entity is
    /// built from the server's reply.
    /// </summary>
    public async Task<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlanningRotationProfile2> SavePlanningRotationProfileAsync(Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlanningRotationProfile2 entity, IEnumerable<PlanningRotationPeriod2> items)
    {
        var request = new SavePlanningRotationProfileRequest
        {
            PlanningRotationProfile = entity.ToDto(),
        };
        request.PlanningRotationPeriods.AddRange(items.ToDtos());
        var dto = (await _planningRotationProfileClient.SavePlanningRotationProfileAsync(request)).PlanningRotationProfile;
        return dto.ToEntity();
    }

    #endregion Crud PlanningRotationProfile
}
