/*
 * Declares the asynchronous search for working-day anomalies of chosen employees in a company over
 * a date range.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.WorkingDayAnomaly
{
    public interface IWorkingDayAnomalyRpc
    {
        /// <summary>
        /// onlyLevels defaults to null when omitted.
        /// </summary>
        Task<IEnumerable<WorkingDayAnomalyData>> SearchWorkingDayAnomaliesAsync(
            long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate, IEnumerable<WorkingDayAnomalyLevel2> onlyLevels = null);
    }
}
