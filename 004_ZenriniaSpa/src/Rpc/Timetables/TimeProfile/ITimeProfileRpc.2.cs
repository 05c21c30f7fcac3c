/*
 * Client-side contract for time profiles: items are read by profile id, profiles are listed per
 * companies group or fetched and deleted by id, and a save sends the profile with its items.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Timetables.TimeProfile;

public interface ITimeProfileRpc {
    Task<IEnumerable<TimeProfileItem2>> GetTimeProfileItemsAsync(long idTimeProfile);
    Task<IEnumerable<TimeProfile2>> GetTimeProfilesAsync(long idCompaniesGroup);
    Task<TimeProfile2> GetTimeProfileAsync(long id);
    Task DeleteTimeProfileAsync(long id);
    Task<TimeProfile2> SaveTimeProfileAsync(TimeProfile2 timeProfile, IEnumerable<TimeProfileItem2> profileItems);
}
