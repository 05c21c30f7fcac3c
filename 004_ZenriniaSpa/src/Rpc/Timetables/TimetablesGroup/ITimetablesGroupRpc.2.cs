/*
 * Client-side contract for timetable groups: groups are listed per companies group or fetched by
 * id, items are read by group id, and a save sends the group with its item list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.TimetablesGroup;

public interface ITimetablesGroupRpc {
    Task<IEnumerable<TimetablesGroup2>> GetTimetablesGroupsAsync(long idCompaniesGroup);
    Task<TimetablesGroup2> GetTimetablesGroupAsync(long id);
    Task<IEnumerable<TimetablesGroupItem2>> GetTimetablesGroupItemsAsync(long idTimetablesGroup);
    Task DeleteTimetableGroupAsync(long id);
    Task<TimetablesGroup2> SaveTimetableGroupAsync(TimetablesGroup2 timetable, IEnumerable<TimetablesGroupItem2> groupItems);
}
