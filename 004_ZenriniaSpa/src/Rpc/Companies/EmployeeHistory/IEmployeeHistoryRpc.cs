/*
 * Declares asynchronous reads of an employee's history records, keyed by employee id, and of
 * employee periods, keyed by company id.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeHistory;

public interface IEmployeeHistoryRpc
{
    Task<IEnumerable<EmployeeHistory2>> GetEmployeeHistoriesAsync(long idEmployee);
    Task<IEnumerable<EmployeePeriodDTO>> GetEmployeePeriodsAsync(long idCompany);
}
