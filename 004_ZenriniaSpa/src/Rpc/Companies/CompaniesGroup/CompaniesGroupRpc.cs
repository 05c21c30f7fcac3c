/*
 * Fetches and edits companies groups through the generated gRPC client and returns CompaniesGroup2
 * entities. Two list calls differ in their request: one sends a protobuf Empty message, the other
 * a GetCompaniesGroupsRequest with no fields set. A single lookup returns null when the group is
 * missing, while save maps whatever group the reply holds.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.CompaniesGroup;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;

namespace Zenrinia.Spa.Rpc.Companies.CompaniesGroup;

public class CompaniesGroupRpc : ICompaniesGroupRpc
{
    private readonly CompaniesGroupGrpcService.CompaniesGroupGrpcServiceClient _companiesGroupClient;

    public CompaniesGroupRpc(CompaniesGroupGrpcService.CompaniesGroupGrpcServiceClient companiesGroupClient)
    {
        _companiesGroupClient = companiesGroupClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2>> GetCurrentUserCompaniesGroupsAsync()
    {
        // Empty comes from Google.Protobuf.WellKnownTypes, so the request carries no user
        // identifier.
        var reply = await _companiesGroupClient.GetCurrentUserCompaniesGroupsAsync(new Empty());
        return reply.CompaniesGroups.ToEntities();
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2>> GetCompaniesGroupsAsync()
    {
        // No filter fields are set on this request before it is sent.
        var reply = await _companiesGroupClient.GetCompaniesGroupsAsync(new GetCompaniesGroupsRequest());
        return reply.CompaniesGroups.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2?> GetCompaniesGroupAsync(long id)
    {
        var reply = await _companiesGroupClient.GetCompaniesGroupAsync(new GetCompaniesGroupRequest { Id = id });
        // The ?. operator turns a reply without a CompaniesGroup into null.
        return reply.CompaniesGroup?.ToEntity();
    }

    public async Task DeleteCompaniesGroupAsync(long id)
    {
        await _companiesGroupClient.DeleteCompaniesGroupAsync(new DeleteCompaniesGroupRequest { Id = id });
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2?> SaveCompaniesGroupAsync(Gallerio.Zenrinia.DomainModel.Companies.CompaniesGroup2 companiesGroup)
    {
        // The entity is converted to its DTO first and then placed on the save request.
        var r = companiesGroup.ToDto();
        var reply = await _companiesGroupClient.SaveCompaniesGroupAsync(new SaveCompaniesGroupRequest { CompaniesGroup = r });
        return reply.CompaniesGroup.ToEntity();
    }
}
