/*
 * Declares the asynchronous contract to list a companies group's contract types, read or delete
 * one by id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.ContractType
{
    public interface IContractTypeRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.ContractType2>> GetContractTypesAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Companies.ContractType2> GetContractTypeAsync(long id);

        Task DeleteContractTypeAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.ContractType2> SaveContractTypeAsync(Gallerio.Zenrinia.DomainModel.Companies.ContractType2 entity);
    }
}
