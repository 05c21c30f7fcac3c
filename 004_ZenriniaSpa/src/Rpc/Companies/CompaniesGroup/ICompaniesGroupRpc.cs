/*
 * Declares the asynchronous contract for companies groups: listing those of the current user or
 * all of them, reading or deleting one by id, and saving one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.CompaniesGroup
{
    public interface ICompaniesGroupRpc
    {
        /// <summary>
        /// Takes no arguments; the current user is not passed as a parameter.
        /// </summary>
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2>> GetCurrentUserCompaniesGroupsAsync();

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2>> GetCompaniesGroupsAsync();

        Task<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2> GetCompaniesGroupAsync(long id);

        Task DeleteCompaniesGroupAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2> SaveCompaniesGroupAsync(Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2 companiesGroup);
    }
}
