/*
 * Reads and saves the HR configuration of a companies group through the gRPC client, converting
 * between the domain entity and its DTO with ToDto and ToEntity.
 */
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.CompanyHRConfigurations;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;

/// <summary>
/// Thin wrapper over the company HR configuration gRPC client. Call failures propagate as
/// RpcException.
/// </summary>
public class CompanyHRConfigurationRpc : ICompanyHRConfigurationRpc
{
    private readonly CompanyHRConfigurationGrpcService.CompanyHRConfigurationGrpcServiceClient _configurationClient;

    public CompanyHRConfigurationRpc(
        CompanyHRConfigurationGrpcService.CompanyHRConfigurationGrpcServiceClient configurationClient)
    {
        _configurationClient = configurationClient;
    }

    public async Task<CompanyHRConfiguration> GetCompanyHRConfigurationAsync(long idCompaniesGroup)
    {
        var response = await _configurationClient
            .GetCompanyHRConfigurationAsync(new GetCompanyHRConfigurationRequest { IdCompaniesGroup = idCompaniesGroup });

        // Null when the group has no configuration yet.
        return response.CompanyHRConfiguration?.ToEntity();
    }

    public async Task<CompanyHRConfiguration> SaveCompanyHRConfigurationAsync(CompanyHRConfiguration companyHRConfiguration)
    {
        var response = await _configurationClient
            .SaveCompanyHRConfigurationAsync(new SaveCompanyHRConfigurationRequest
            {
                CompanyHRConfiguration = companyHRConfiguration.ToDto()
            });

        // The result is built from the reply, not from the argument, so the returned object is a
        // different instance from the one passed in and its values may differ.
        return response.CompanyHRConfiguration.ToEntity();
    }
}
