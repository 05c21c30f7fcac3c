/*
 * Declares asynchronous list, get, delete and save operations for EmployeeLevel2 records. Listing
 * is keyed by companies group, and get and delete take a record id.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeLevel;

public interface IEmployeeLevelRpc
{
    Task<IEnumerable<EmployeeLevel2>> GetEmployeeLevelsAsync(long idCompaniesGroup);
    Task<EmployeeLevel2> GetEmployeeLevelAsync(long id);
    Task DeleteEmployeeLevelAsync(long id);
    Task<EmployeeLevel2> SaveEmployeeLevelAsync(EmployeeLevel2 entity);
}
