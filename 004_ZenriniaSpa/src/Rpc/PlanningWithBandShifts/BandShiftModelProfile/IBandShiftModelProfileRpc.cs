/*
 * Declares async calls that list band shift model profiles per company, fetch or delete one by id,
 * and read a profile's items by its id.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModelProfile;

public interface IBandShiftModelProfileRpc
{
    Task<BandShiftModelProfile2> GetBandShiftModelProfileAsync(long idBandShiftModelProfile);

    Task<IEnumerable<BandShiftModelProfile2>> GetBandShiftModelProfilesAsync(long idCompany);

    Task<IEnumerable<BandShiftModelProfileItem2>> GetBandShiftModelProfileItemsAsync(long idBandShiftModelProfile);

    Task DeleteBandShiftMdelProfileAsync(long id);

    /// <summary>
    /// Saves the profile and its items together in one call.
    /// </summary>
    Task<BandShiftModelProfile2> SaveBandShiftModelProfileAsync(BandShiftModelProfile2 bandShiftModelProfile, IEnumerable<BandShiftModelProfileItem2> profileItems);
}
