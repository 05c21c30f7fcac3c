/*
 * Declares the asynchronous contract for employee categories: listing them, plus reading, deleting
 * and saving one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeCategory
{
    public interface IEmployeeCategoryRpc
    {
        /// <summary>
        /// The only member here keyed by a domain id. GetEmployeeCategoriesAsync lists by company
        /// id instead.
        /// </summary>
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCategory2>> GetDomainEmployeeCategoriesAsync(long idDomain);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCategory2>> GetEmployeeCategoriesAsync(long idCompany);

        Task DeleteEmployeeCategoryAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCategory2> SaveEmployeeCategoryAsync(Gallerio.Zenrinia.DomainModel.Companies.EmployeeCategory2 entity);

        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCategory2> GetEmployeeCategoryAsync(long id);
    }
}
