/*
 * Declares the asynchronous contract to read and save the time-planning rows of a month. The month
 * is addressed by year and month as plain integers.
 */
using Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData;

namespace Zenrinia.Spa.Rpc.Attendance.TimePlanning
{
    public interface ITimePlanningRpc
    {
        Task<List<SimpleEmployeeImportData>> GetTimePlanningDataAsync(int year, int month, IEnumerable<long> idEmployees);

        Task SaveTimePlanningDataAsync(long idCompany, int year, int month, IEnumerable<SimpleEmployeeImportData> importData);
    }
}
