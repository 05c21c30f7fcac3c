using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.CompanyAssets;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.CompanyAssets;

/// <summary>
/// Thin wrapper over the company asset gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class CompanyAssetRpc : ICompanyAssetRpc
{
    private readonly CompanyAssetGrpcService.CompanyAssetGrpcServiceClient _companyAssetClient;

    public CompanyAssetRpc(CompanyAssetGrpcService.CompanyAssetGrpcServiceClient companyAssetClient)
    {
        _companyAssetClient = companyAssetClient;
    }

    public async Task<IEnumerable<CompanyAsset2>> GetCompanyAssetsAsync(long idCompany)
    {
        var response = await _companyAssetClient
            .GetCompanyAssetsAsync(new GetCompanyAssetsRequest { IdCompany = idCompany });

        return response.CompanyAssets.ToEntities();
    }

    public async Task<CompanyAsset2> GetCompanyAssetAsync(long id)
    {
        var response = await _companyAssetClient
            .GetCompanyAssetAsync(new GetCompanyAssetRequest { Id = id });

        // Null when the response carries no company asset.
        return response.CompanyAsset?.ToEntity();
    }

    public async Task DeleteCompanyAssetAsync(long id)
    {
        await _companyAssetClient
            .DeleteCompanyAssetAsync(new DeleteCompanyAssetRequest { Id = id });
    }

    public async Task<CompanyAsset2> SaveCompanyAssetAsync(CompanyAsset2 companyAsset)
    {
        var response = await _companyAssetClient
            .SaveCompanyAssetAsync(new SaveCompanyAssetRequest { CompanyAsset = companyAsset.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.CompanyAsset.ToEntity();
    }
}
