/*
 * Contract for timetable groups. It deletes a group by id, lists groups per companies group, reads
 * one group, reads a group's items by group id, and saves a group with its items in one call. Only
 * the single group read has a nullable result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Commons.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.TimetablesGroup {
    public interface ITimetablesGroupRpc : IGrpcService {
        Task DeleteTimetableGroupAsync(long id);
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2>> GetTimetablesGroupsAsync(long idCompaniesGroup);
        Task<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2?> GetTimetablesGroupAsync(long id);
        Task<IEnumerable<TimetablesGroupItem2>> GetTimetablesGroupItemsAsync(long idTimetablesGroup);
        /// <summary>
        /// The group and all of its items are passed together, so the save sends both in one
        /// request.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2> SaveTimetableGroupAsync(Gallerio.Zenrinia.DomainModel.Timetables.TimetablesGroup2 timetablesGroup, IEnumerable<TimetablesGroupItem2> groupItems);
    }
}
