/*
 * Contract for custom computation profiles. It reads profiles per companies group or by id, reads
 * the items of a profile separately, deletes a profile by id, and saves a profile together with
 * its items. Every read and the save return nullable results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Commons.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles
{
    public interface ICustomComputationProfileRpc : IGrpcService
    {
        Task DeleteCustomComputationProfileAsync(long id);

        /// <summary>
        /// Items are fetched by the profile id and are not part of the profile returned by the
        /// other reads.
        /// </summary>
        Task<IEnumerable<CustomComputationProfileItem>?> GetCustomComputationProfileItemsAsync(long idCustomComputationProfile);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Timetables.CustomComputationProfile>?> GetCustomComputationProfilesAsync(long idCompaniesGroup);
        
        Task<Gallerio.Zenrinia.DomainModel.Timetables.CustomComputationProfile?> GetCustomComputationProfileAsync(long id);

        /// <summary>
        /// The profile and its whole item sequence are passed together, so an update is sent in one
        /// call.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Timetables.CustomComputationProfile?> SaveCustomComputationProfileAsync(Gallerio.Zenrinia.DomainModel.Timetables.CustomComputationProfile customComputationProfile, IEnumerable<CustomComputationProfileItem> items);
    }
}
