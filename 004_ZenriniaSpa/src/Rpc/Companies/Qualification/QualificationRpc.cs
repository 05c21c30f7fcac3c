using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.Qualification;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;

namespace Zenrinia.Spa.Rpc.Companies.Qualification;

/// <summary>
/// Thin wrapper over the qualification gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class QualificationRpc : IQualificationRpc
{
    private readonly QualificationGrpcService.QualificationGrpcServiceClient _qualificationClient;

    public QualificationRpc(QualificationGrpcService.QualificationGrpcServiceClient qualificationClient)
    {
        _qualificationClient = qualificationClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Qualification2>> GetQualificationsAsync(long idCompaniesGroup)
    {
        var response = await _qualificationClient
            .GetQualificationsAsync(new GetQualificationsRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.Qualifications.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.Qualification2> GetQualificationAsync(long id)
    {
        var response = await _qualificationClient
            .GetQualificationAsync(new GetQualificationRequest { Id = id });

        // Null when the response carries no qualification.
        return response.Qualification?.ToEntity();
    }

    public async Task DeleteQualificationAsync(long id)
    {
        await _qualificationClient
            .DeleteQualificationAsync(new DeleteQualificationRequest { Id = id });
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.Qualification2> SaveQualificationAsync(Gallerio.Zenrinia.DomainModel.Companies.Qualification2 entity)
    {
        var response = await _qualificationClient
            .SaveQualificationAsync(new SaveQualificationRequest { Qualification = entity.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.Qualification.ToEntity();
    }
}
