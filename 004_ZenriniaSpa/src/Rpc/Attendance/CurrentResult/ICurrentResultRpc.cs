/*
 * Declares an asynchronous contract for current results with two calls. One reads one employee's
 * results between two dates. The other totals results for a company and a chosen set of employees,
 * grouped by a period type and rendered with a time format.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Services.Attendance.CurrentResult;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.CurrentResult
{
    public interface ICurrentResultRpc
    {
        Task<GetEmployeeCurrentResultsResult> GetEmployeeCurrentResultsAsync(long idEmployee, DateTime fromDate, DateTime toDate);

        Task<GetResultsTotalsResponse> GetResultsTotalsAsync(
            long idCompniesGroup, long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime untilDate, ResultTotalPeriodType periodType, TimeFormat timeFormat);
    }
}
