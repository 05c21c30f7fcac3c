/*
 * Declares asynchronous list, get, delete and save operations for EmployeeTask2 records. They are
 * listed per companies group, and get and delete address one record by id.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeTask;

public interface IEmployeeTaskRpc
{
    Task<IEnumerable<EmployeeTask2>> GetEmployeeTasksAsync(long idCompaniesGroup);
    Task<EmployeeTask2> GetEmployeeTaskAsync(long id);
    Task DeleteEmployeeTaskAsync(long id);
    Task<EmployeeTask2> SaveEmployeeTaskAsync(EmployeeTask2 entity);
}
