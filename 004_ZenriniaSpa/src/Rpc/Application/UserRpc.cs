/*
 * Fetches, lists, saves and deletes users over gRPC and assembles the context of the signed-in
 * employee. GetCurrentEmployeeUserInfoAsync is the involved path: it turns the portal scope into
 * an access type, makes one call, and maps the reply's user, company, settings, license and linked
 * employees into a GetCurrentEmployeeUserResult. The remaining methods each send one request and
 * convert between User2 entities and DTOs.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.User;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Companies;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application;

public class UserRpc : IUserRpc
{
    private readonly UserGrpcService.UserGrpcServiceClient _userClient;

    public UserRpc(UserGrpcService.UserGrpcServiceClient userClient)
    {
        _userClient = userClient;
    }

    public async Task<User2?> GetCurrentUserAsync()
    {
        var request = new Empty();
        var response = await _userClient.GetCurrentUserAsync(request);
        var entity = response.User.ToEntity();

        return entity;
    }

    public async Task<GetCurrentEmployeeUserResult> GetCurrentEmployeeUserInfoAsync(Services.Application.PortalScope portalScope)
    {
        // Only the domain and company portal scopes are mapped; any other value throws
        // ArgumentOutOfRangeException before a request is sent.
        var accessType = portalScope switch
        {
            Services.Application.PortalScope.DomainPortal => Grpc.Model.Application.EmployeeUserAccessType.DomainWebPortal,
            Services.Application.PortalScope.CompanyPortal => Grpc.Model.Application.EmployeeUserAccessType.CompanyWebPortal,
            _ => throw new ArgumentOutOfRangeException(nameof(portalScope))
        };

        var request = new GetCurrentEmployeeUserInfoRequest { AccessType = accessType };
        var response = await _userClient.GetCurrentEmployeeUserInfoAsync(request);
        var result = new GetCurrentEmployeeUserResult
        {
            EmployeeInfo = response.EmployeeInfo,
            User = response.User.ToEntity(),
            Company = response.Company.ToEntity(),
            CompanySettings = response.CompanySettings.ToEntity(),
            HasRequestsToApprove = response.HasRequestsToApprove,
            IsResponsible = response.IsResponsible,
            License = response.License.ToEntity(),
            SubstitutedResponsibles = response.SubstitutedResponsibles.AsDictionary()
        };
        // Linked employees arrive grouped by company; each group is added as one entry keyed by a
        // newly mapped company entity, with its employees converted to an array.
        foreach (CompanyWithEmployeesDto linkedEmployeesByCompany in response.LinkedEmployees)
        {
            result.LinkedEmployeesByCompany.Add(linkedEmployeesByCompany.Company.ToEntity(), linkedEmployeesByCompany.Employees.ToEntities().ToArray());
        }
        return result;
    }

    public async Task<IEnumerable<User2>> GetUsersAsync(long idDomain)
    {
        var request = new GetUsersRequest { IdDomain = idDomain };
        var response = await _userClient.GetUsersAsync(request);
        var entities = response.Users.ToEntities();

        return entities;
    }

    public async Task<User2?> GetUserAsync(long id)
    {
        var request = new GetUserRequest { Id = id };
        var response = await _userClient.GetUserAsync(request);
        // Unlike GetCurrentUserAsync, a reply without a user yields null here without calling
        // ToEntity.
        var entity = response.User?.ToEntity();

        return entity;
    }

    public async Task DeleteUserAsync(long id)
    {
        var request = new DeleteUserRequest { Id = id };
        await _userClient.DeleteUserAsync(request);
    }

    public async Task<User2> SaveUserAsync(User2 entity, string? resetPassword = null)
    {
        var request = new SaveUserRequest { User = entity.ToDto() };
        // The reset password is set only when one is given, because protobuf string setters reject
        // null; otherwise the field keeps its default.
        if (resetPassword != null)
            request.ResetPassword = resetPassword;
        var response = await _userClient.SaveUserAsync(request);

        // The saved user is rebuilt from the reply rather than returned from the argument.
        return response.User.ToEntity();
    }
}
