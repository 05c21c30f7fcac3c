/*
 * Declares async statistics queries: active employees, unauthorized overtime, results and worked
 * days each take an args object, while the monthly figures by type take explicit ids plus a year
 * and month.
 */
using Gallerio.Zenrinia.Data.Stats.ActiveEmployees;
using Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized;
using Gallerio.Zenrinia.Data.Stats.Results;
using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Stats;

public interface IStatsRpc
{
    Task<IEnumerable<ActiveEmployeeData>> GetActiveEmployeesAsync(GetActiveEmployeesArgs args);
    Task<IEnumerable<OvertimeNotAuthorizedData>> GetOvertimeNotAuthorizedAsync(GetOvertimeNotAuthorizedArgs args);
    Task<IEnumerable<ResultData>> GetResultsAsync(GetResultsArgs args);
    /// <summary>
    /// Maps each BaseVoiceType2 key to an int for one employee in one month.
    /// </summary>
    Task<Dictionary<BaseVoiceType2, int>> GetMonthlyResultsByTypeAsync(long idCompany, long idEmployee, int year, int month);
    Task<WorkedDaysData> GetWorkedDaysAsync(GetWorkedDaysArgs args);
}
