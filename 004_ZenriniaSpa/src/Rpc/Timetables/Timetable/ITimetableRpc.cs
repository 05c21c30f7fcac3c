/*
 * Client-side contract for timetables. The Timetable2 entity and its TimetableData are read by
 * separate calls but saved together in one call, and listing is per companies group.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Timetables;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.Timetable;

public interface ITimetableRpc {
    Task<IEnumerable<Timetable2>> GetTimetablesAsync(long idCompaniesGroup);
    Task<Timetable2> GetTimetableAsync(long id);
    
    Task<TimetableData> GetTimetableDataAsync(long idTimetable);

    Task DeleteTimetableAsync(long id);
    Task<Timetable2> SaveTimetableAsync(Timetable2 timetable, TimetableData timetableData);
}
