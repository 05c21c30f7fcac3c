/*
 * Declares the asynchronous contract to list a companies group's employee competences, read or
 * delete one by id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeCompetence
{
    public interface IEmployeeCompetenceRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCompetence2>> GetEmployeeCompetencesAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCompetence2> GetEmployeeCompetenceAsync(long id);

        Task DeleteEmployeeCompetenceAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeCompetence2> SaveEmployeeCompetenceAsync(Gallerio.Zenrinia.DomainModel.Companies.EmployeeCompetence2 entity);
    }
}
