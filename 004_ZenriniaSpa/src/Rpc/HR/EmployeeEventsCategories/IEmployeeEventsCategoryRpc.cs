/*
 * Declares asynchronous list, get, delete and save operations for employee events categories. The
 * list is scoped to a companies group, and get and delete take one category id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;

public interface IEmployeeEventsCategoryRpc
{
    Task<IEnumerable<EmployeeEventsCategory2>> GetEmployeeEventsCategoriesAsync(long idCompaniesGroup);
    Task<EmployeeEventsCategory2> GetEmployeeEventsCategoryAsync(long id);
    Task DeleteEmployeeEventsCategoryAsync(long id);
    Task<EmployeeEventsCategory2> SaveEmployeeEventsCategoryAsync(EmployeeEventsCategory2 employeeEventsCategory);
}
