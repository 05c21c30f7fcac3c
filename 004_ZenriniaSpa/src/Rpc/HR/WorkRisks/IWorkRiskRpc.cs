/*
 * Declares operations on work risk definitions, kept per companies group, and on the work risks
 * assigned to one employee, which are read and saved as a set for that employee.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.WorkRisks;

public interface IWorkRiskRpc
{
    Task<IEnumerable<EmployeeWorkRisk2>> GetEmployeeWorkRisksAsync(long idEmployee);
    Task<IEnumerable<WorkRisk2>> GetWorkRisksAsync(long idCompaniesGroup);
    Task<WorkRisk2> GetWorkRiskAsync(long id);
    Task DeleteWorkRiskAsync(long id);
    Task SaveEmployeeWorkRisksAsync(long idEmployee, IEnumerable<EmployeeWorkRisk2> employeeWorkRisks);
    Task<WorkRisk2> SaveWorkRiskAsync(WorkRisk2 workRisk);
}
