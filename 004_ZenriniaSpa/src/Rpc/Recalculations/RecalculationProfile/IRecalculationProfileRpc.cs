/*
 * Declares async calls for recalculation profiles listed per companies group, with each profile's
 * assigned recalculations read by its id.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Rpc.Recalculations.RecalculationProfile;

/// <summary>
/// Proveix accés als perfils de recàlcul.
/// </summary>
public interface IRecalculationProfileRpc
{
    Task<IEnumerable<RecalculationProfile2>> GetRecalculationProfilesAsync(long idCompaniesGroup);   

    Task<RecalculationProfile2> GetRecalculationProfileAsync(long id);

    Task<IEnumerable<AssignedRecalculation2>> GetAssignedRecalculationsAsync(long idRecalculationProfile);

    Task DeleteRecalculationProfileAsync(long id);

    /// <summary>
    /// Saves the profile and its assigned recalculations together in one call.
    /// </summary>
    Task<RecalculationProfile2> SaveRecalculationProfileAsync(RecalculationProfile2 reclassificationSchema, IEnumerable<AssignedRecalculation2> assignedRecalculations);
}
