using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Companies.PayExportConfiguration;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;

namespace Zenrinia.Spa.Rpc.Companies.PayExportConfiguration;

/// <summary>
/// Thin wrapper over the pay export configuration gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class PayExportConfigurationRpc : IPayExportConfigurationRpc
{
    private readonly PayExportConfigurationGrpcService.PayExportConfigurationGrpcServiceClient _payExportConfigurationClient;

    public PayExportConfigurationRpc(PayExportConfigurationGrpcService.PayExportConfigurationGrpcServiceClient payExportConfigurationClient)
    {
        _payExportConfigurationClient = payExportConfigurationClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration>> GetPayExportConfigurationsAsync(long idCompany)
    {
        var response = await _payExportConfigurationClient
            .GetPayExportConfigurationsAsync(new GetPayExportConfigurationsRequest { IdCompany = idCompany });

        return response.PayExportConfigurations.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration> GetPayExportConfigurationAsync(long id)
    {
        var response = await _payExportConfigurationClient
            .GetPayExportConfigurationAsync(new GetPayExportConfigurationRequest { Id = id });

        // Null when the response carries no pay export configuration.
        return response.PayExportConfiguration?.ToEntity();
    }

    public async Task DeletePayExportConfigurationAsync(long id)
    {
        await _payExportConfigurationClient
            .DeletePayExportConfigurationAsync(new DeletePayExportConfigurationRequest { Id = id });
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration> SavePayExportConfigurationAsync(Gallerio.Zenrinia.DomainModel.Companies.PayExportConfiguration entity)
    {
        var response = await _payExportConfigurationClient
            .SavePayExportConfigurationAsync(new SavePayExportConfigurationRequest { PayExportConfiguration = entity.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.PayExportConfiguration.ToEntity();
    }
}
