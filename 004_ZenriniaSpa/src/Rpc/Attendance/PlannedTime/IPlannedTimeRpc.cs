/*
 * Declares the asynchronous contract for planned times: reading them for employees over a date
 * range, deleting by ids, checking whether any exist on given dates, generating them in bulk and
 * saving a single one.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.PlannedTime
{
    public interface IPlannedTimeRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.PlannedTime2>> GetPlannedTimesAsync(
            IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate);

        Task DeletePlannedTimesAsync(IEnumerable<long> idPlannedTimes);

        /// <summary>
        /// Comprueba si existen planning en las fechas indicadas y para los empleados indicados.
        /// </summary>
        Task<bool> CheckPlannedTimesExistsAsync(IEnumerable<long> idEmployees, IEnumerable<DateTime> dates);

        /// <summary>
        /// Generation is driven by one PlannedTimesCreationArgs object and yields an int, not the
        /// generated entities.
        /// </summary>
        Task<int> GeneratePlannedTimesAsync(PlannedTimesCreationArgs args);

        Task<Gallerio.Zenrinia.DomainModel.Attendance.PlannedTime2> SavePlannedTimeAsync(Gallerio.Zenrinia.DomainModel.Attendance.PlannedTime2 entity);
    }
}
