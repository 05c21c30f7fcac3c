/*
 * Declares ClockingCausal2 calls: a per-companies-group list, an employee list found by domain id,
 * badge and password, and lookup, delete and save by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal.Data;

namespace Zenrinia.Spa.Rpc.Attendance.ClockingCausal
{
    public interface IClockingCausalRpc
    {
        Task<IEnumerable<ClockingCausal2>> GetClockingCausalsAsync(long idCompaniesGroup);

        /// <param name="idDomain"></param>
        /// <param name="badge"></param>
        /// <param name="password">It can be added without encryption</param>
        /// <returns></returns>
        Task<GetEmployeeClockingCausalsResult> GetEmployeeClockingCausalsAsync(long idDomain,string badge, string password);
        Task<ClockingCausal2> GetClockingCausalAsync(long id);
        Task DeleteClockingCausalAsync(long id);
        Task<ClockingCausal2> SaveClockingCausalAsync(ClockingCausal2 clockingCausal);
    }
}
