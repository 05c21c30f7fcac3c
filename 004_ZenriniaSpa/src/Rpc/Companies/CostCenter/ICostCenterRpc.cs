/*
 * Declares the asynchronous contract to list a companies group's cost centers, read or delete one
 * by id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.CostCenter;

public interface ICostCenterRpc
{
    Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.CostCenter2>> GetCostCentersAsync(long idCompaniesGroup);

    Task<Gallerio.Zenrinia.DomainModel.Companies.CostCenter2> GetCostCenterAsync(long id);

    Task DeleteCostCenterAsync(long id);

    Task<Gallerio.Zenrinia.DomainModel.Companies.CostCenter2> SaveCostCenterAsync(Gallerio.Zenrinia.DomainModel.Companies.CostCenter2 entity);
}
