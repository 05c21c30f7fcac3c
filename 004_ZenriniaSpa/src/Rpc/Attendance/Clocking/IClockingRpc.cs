/*
 * Declares clocking calls: adding an employee clocking through dedicated args and result types,
 * delete-or-hide by id, replacing a clocking by id with a new one, and saving a Clocking2.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Clocking
{
    public interface IClockingRpc
    {
        Task<AddEmployeeClockingResult> AddEmployeeClockingAsync(AddEmployeeClockingArgs args);
        Task DeleteOrHideClockingAsync(long idClocking);
        /// <summary>
        /// idClockingToReplace names the existing clocking, and newClocking is its replacement.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Attendance.Clocking2> ReplaceClockingAsync(long idClockingToReplace, Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 newClocking);
        Task<Gallerio.Zenrinia.DomainModel.Attendance.Clocking2> SaveClockingAsync(Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking);
    }
}
