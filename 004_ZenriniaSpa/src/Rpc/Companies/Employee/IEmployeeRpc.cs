/*
 * Declares the asynchronous contract for employees. It reads them by id, company, id list or
 * responsible, builds tree nodes, and finds absent or present employees and those with anomalies.
 * It also bulk-updates tags, settings, category, planning unit and locking dates, and saves or
 * deletes single employees. Bulk updates other than tag changes take a company id with a list of
 * employee ids.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.Data;

namespace Zenrinia.Spa.Rpc.Companies.Employee
{
    public interface IEmployeeRpc
    {
        /// <summary>
        /// No company id is taken here. The tag change applied is chosen by AlterTagOperation.
        /// </summary>
        Task AlterEmployeesTagsAsync(IEnumerable<long> idEmployees, IEnumerable<string> tags, AlterTagOperation alterOperation);

        Task AssignEmployeeSettingsAsync(long idCompany, IEnumerable<long> idEmployees, EmployeeApplicableSettings settings);

        /// <summary>
        /// idEmployeeCategory is nullable, so the signature accepts null for the listed employees,
        /// as does idPlanningUnit below.
        /// </summary>
        Task AssignToEmployeeCategoryAsync(long idCompany, IEnumerable<long> idEmployees, long? idEmployeeCategory);

        Task AssignToPlanningUnitAsync(long idCompany, IEnumerable<long> idEmployees, long? idPlanningUnit);

        Task<IEnumerable<AbsentPresentData>> GetAbsentsPresentsAsync(GetAbsentsPresentsArgs args);

        Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> GetEmployeeAsync(long id);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesAsync(long idCompany);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesByIdsAsync(long idCompany, IEnumerable<long> idEmployees);

        Task<IEnumerable<long>> GetEmployeeIdsWithAnomaliesAsync(long idCompany, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Maps each Company2 to an array of Employee2. Lookups in this dictionary depend on
        /// Company2's equality and hash code.
        /// </summary>
        Task<Dictionary<Gallerio.Zenrinia.DomainModel.Companies.Company2, Gallerio.Zenrinia.DomainModel.Companies.Employee2[]>> GetLinkableEmployeesAsync(long idCompany, long idCompaniesGroup);

        /// <summary>
        /// Tree nodes for a responsible depend on includeResponsible and treeViewMode.
        /// GetTreeNodesAsync takes only a company id.
        /// </summary>
        Task<IEnumerable<EmployeesTreeNodeData>> GetTreeNodesForResponsibleAsync(long idResponsible, bool includeResponsible, EmployeesTreeViewMode treeViewMode);

        Task<IEnumerable<EmployeesTreeNodeData>> GetTreeNodesAsync(long idCompany);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2>> GetEmployeesForResponsibleAsync(long idResponsible, bool includeResponsible);

        /// <summary>
        /// Jobs locking is set for one employee. Expenses locking, just below, is set in bulk and
        /// takes a forcePreviousDate flag.
        /// </summary>
        Task SetEmployeeJobsLockingDateAsync(long idEmployee, DateTime lockingDate);

        Task SetEmployeesExpensesLockingDateAsync(long idCompany, IEnumerable<long> idEmployees, DateTime lockingDate, bool forcePreviousDate);

        Task DeleteEmployeeAsync(long id);

        /// <summary>
        /// auditTrailComment is optional and defaults to null.
        /// </summary>
        Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> SaveEmployeeAsync(
            Gallerio.Zenrinia.DomainModel.Companies.Employee2 employee, string auditTrailComment = null);
    }
}
