/*
 * Declares asynchronous list, get, delete and save operations for company assets. Assets are
 * listed per company, and get and delete take an asset id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.CompanyAssets;

public interface ICompanyAssetRpc
{
    Task<IEnumerable<CompanyAsset2>> GetCompanyAssetsAsync(long idCompany);
    Task<CompanyAsset2> GetCompanyAssetAsync(long id);
    Task DeleteCompanyAssetAsync(long id);
    Task<CompanyAsset2> SaveCompanyAssetAsync(CompanyAsset2 companyAsset);
}
