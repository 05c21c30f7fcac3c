/*
 * Declares asynchronous list, get, delete and save operations for Qualification2 records. The list
 * is scoped to a companies group, get and delete take a record id, and save takes and returns the
 * entity.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Companies.Qualification;

public interface IQualificationRpc
{
    Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Qualification2>> GetQualificationsAsync(long idCompaniesGroup);
    Task<Gallerio.Zenrinia.DomainModel.Companies.Qualification2> GetQualificationAsync(long id);
    Task DeleteQualificationAsync(long id);
    Task<Gallerio.Zenrinia.DomainModel.Companies.Qualification2> SaveQualificationAsync(Gallerio.Zenrinia.DomainModel.Companies.Qualification2 entity);
}
