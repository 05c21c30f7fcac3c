/*
 * Contract for time profiles. It deletes a profile by id, lists profiles per companies group,
 * reads one by id, and reads a profile's items by the profile id. Save takes a profile with its
 * items, and unlike the reads, its result is not nullable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Commons.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.TimeProfile {
    public interface ITimeProfileRpc :IGrpcService {
        Task DeleteTimeProfileAsync(long id);

        Task<IEnumerable<TimeProfileItem2>?> GetTimeProfileItemsAsync(long idTimeProfile);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2>?> GetTimeProfilesAsync(long idCompaniesGroup);
        Task<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2?> GetTimeProfileAsync(long id);
        /// <summary>
        /// The profile and all of its items are sent together in one save.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2> SaveTimeProfileAsync(Gallerio.Zenrinia.DomainModel.Timetables.TimeProfile2 timeProfile,
                IEnumerable<TimeProfileItem2> profileItems);
    }
}
