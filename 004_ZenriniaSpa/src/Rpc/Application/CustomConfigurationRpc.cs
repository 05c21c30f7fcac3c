/*
 * Lists, reads, saves and deletes custom configuration entities through the gRPC client,
 * converting between domain entities and protobuf DTOs with the ToEntity, ToEntities and ToDto
 * extensions. Each method builds one request, awaits one call and maps the reply; nothing is
 * cached or shared apart from the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.CustomConfiguration;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;

namespace Zenrinia.Spa.Rpc.Application;

public class CustomConfigurationRpc : ICustomConfigurationRpc
{
    private readonly CustomConfigurationGrpcService.CustomConfigurationGrpcServiceClient _customConfigurationClient;

    public CustomConfigurationRpc(CustomConfigurationGrpcService.CustomConfigurationGrpcServiceClient attachmentClient)
    {
        _customConfigurationClient = attachmentClient;
    }

    public async Task<IEnumerable<CustomConfiguration2>> GetCustomConfigurationsAsync(long idCompaniesGroup, long? idCompany, long? idUser)
    {
        // The company and user filters are optional and passed through as given; only the
        // companies group id is required.
        var request = new GetCustomConfigurationsRequest { IdCompaniesGroup = idCompaniesGroup, IdCompany = idCompany, IdUser = idUser };
        var response = await _customConfigurationClient.GetCustomConfigurationsAsync(request);
        var entities = response.CustomConfigurations.ToEntities();

        return entities;
    }

    public async Task<CustomConfiguration2?> GetCustomConfigurationAsync(long id)
    {
        var request = new GetCustomConfigurationRequest { Id = id };
        var response = await _customConfigurationClient.GetCustomConfigurationAsync(request);
        var entity = response.CustomConfiguration.ToEntity();

        return entity;
    }

    /// <summary>
    /// Nothing from the reply is used, so a failure reaches the caller only as an exception from
    /// the gRPC call.
    /// </summary>
    public async Task DeleteCustomConfigurationAsync(long idCustomConfiguration)
    {
        var request = new DeleteCustomConfigurationRequest { Id = idCustomConfiguration };
        await _customConfigurationClient.DeleteCustomConfigurationAsync(request);
    }

    public async Task<CustomConfiguration2> SaveCustomConfigurationAsync(CustomConfiguration2 entity)
    {
        // The result is the entity rebuilt from the server's reply, not the instance passed in, so
        // callers should keep the returned object.
        var request = new SaveCustomConfigurationRequest { CustomConfiguration = entity.ToDto() };
        var response = await _customConfigurationClient.SaveCustomConfigurationAsync(request);

        return response.CustomConfiguration.ToEntity();
    }
}
