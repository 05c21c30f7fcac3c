/*
 * Declares the asynchronous contract to list a companies group's holidays, read or delete one by
 * id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Holiday
{
    public interface IHolidayRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.Holiday2>> GetCompaniesGroupHolidaysAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Attendance.Holiday2> GetHolidayAsync(long id);

        Task DeleteHolidayAsync(long id);

        /// <summary>
        /// The parameter is named clockingCausal but carries a Holiday2, and a Holiday2 is
        /// returned.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Attendance.Holiday2> SaveHolidayAsync(Gallerio.Zenrinia.DomainModel.Attendance.Holiday2 clockingCausal);
    }
}
