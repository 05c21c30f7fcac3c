/*
 * Client-side contract for custom computation profiles and their items. Profiles are listed per
 * companies group and fetched or deleted by id. Items are read by a separate call that takes the
 * profile id. A save sends the profile and its item list together in one call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles;

public interface ICustomComputationProfileRpc {
    Task<IEnumerable<CustomComputationProfile>> GetCustomComputationProfilesAsync(long idCompaniesGroup);
    Task<CustomComputationProfile> GetCustomComputationProfileAsync(long id);
    Task<IEnumerable<CustomComputationProfileItem>> GetCustomComputationProfileItemsAsync(long idCustomComputationProfile);
    Task DeleteCustomComputationProfileAsync(long id);
    Task<CustomComputationProfile> SaveCustomComputationProfileAsync(CustomComputationProfile customComputationProfile, IEnumerable<CustomComputationProfileItem> items);
}
