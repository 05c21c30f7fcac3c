/*
 * Reads and writes the authorizations denied to one user over gRPC, each one a pair of object id
 * and authorization id. Both methods call the denied-authorizations operations, so the lists hold
 * denials, not grants, whatever the method names suggest.
 */
using Zenrinia.Grpc.Services.Application.UserAuthorization;
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.UserAuthorizations;

public class UserAuthorizationRpc : IUserAuthorizationRpc
{
    private readonly UserAuthorizationGrpcService.UserAuthorizationGrpcServiceClient _userAuthorizationClient;

    public UserAuthorizationRpc(UserAuthorizationGrpcService.UserAuthorizationGrpcServiceClient userAuthorizationClient)
    {
        _userAuthorizationClient = userAuthorizationClient;
    }

    public async Task<IEnumerable<UserAuthorization>> GetUserAuthorizationsAsync(long idUser)
    {
        var request = new GetUserAuthorizationsDeniedRequest
        {
            IdUser = idUser
        };
        var response = await _userAuthorizationClient.GetUserAuthorizationsDeniedAsync(request);

        // The result is materialized into an array, so callers can enumerate it repeatedly without
        // re-running the projection.
        return response.AuthorizationsDenied
            .Select(o => new UserAuthorization(o.ObjectId, o.AuthorizationId))
            .ToArray();
    }

    public async Task SaveUserAuthorizationsAsync(long idUser, IEnumerable<UserAuthorization> authorizationsDenied)
    {
        var request = new SaveUserAuthorizationsDeniedRequest
        {
            IdUser = idUser
        };
        // Select is lazy; AddRange enumerates it once and copies every pair into the repeated
        // field.
        var items = authorizationsDenied.Select(o => new AuthorizationItem
        {
            AuthorizationId = o.AuthorizationId,
            ObjectId = o.ObjectId
        });
        request.AuthorizationsDenied.AddRange(items);

        await _userAuthorizationClient.SaveUserAuthorizationsDeniedAsync(request);
    }
}
