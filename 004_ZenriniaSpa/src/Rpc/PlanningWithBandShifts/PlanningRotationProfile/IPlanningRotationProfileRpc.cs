/*
 * Declares async calls over three levels: rotation profiles listed per company, their periods read
 * by profile id, and each period's bindings read by period id.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;

public interface IPlanningRotationProfileRpc
{
    Task DeletePlanningRotationProfileAsync(long id);

    Task<PlanningRotationProfile2> GetPlanningRotationProfileAsync(long id);

    Task<IEnumerable<PlanningRotationProfile2>> GetPlanningRotationProfilesAsync(long idCompany);

    Task<IEnumerable<PlanningRotationPeriod2>> GetPlanningRotationPeriodsAsync(long idPlanningRotationProfile);

    Task<IEnumerable<PlanningRotationBinding2>> GetPlanningRotationBindingsAsync(long idPlanningRotationPeriod);

    /// <summary>
    /// Each save writes a parent with its direct children: a period with its bindings here, a
    /// profile with its periods below.
    /// </summary>
    Task<PlanningRotationPeriod2> SavePlanningRotationPeriodAsync(PlanningRotationPeriod2 entity, IEnumerable<PlanningRotationBinding2> items);

    Task<PlanningRotationProfile2> SavePlanningRotationProfileAsync(PlanningRotationProfile2 entity, IEnumerable<PlanningRotationPeriod2> items);
}
