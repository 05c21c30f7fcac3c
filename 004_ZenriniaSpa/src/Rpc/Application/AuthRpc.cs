/*
 * Obtains and renews authentication tokens through the gRPC auth client and turns each reply into
 * a GetTokenResult holding the token, its expiration converted from a protobuf Timestamp to
 * DateTime, and a change-password flag. User and employee logins share the private GetTokenAsync
 * and differ only in the scope string. Fast-token and renewal calls build their own requests and
 * set the change-password flag to false.
 */
using Google.Protobuf.Collections;
using Zenrinia.Grpc.Services.Application.Auth;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application;

public class AuthRpc : IAuthRpc
{
    private readonly AuthGrpcService.AuthGrpcServiceClient _authClient;

    public AuthRpc(AuthGrpcService.AuthGrpcServiceClient authClient)
    {
        _authClient = authClient;
    }

    public Task<GetTokenResult> GetUserTokenAsync(GetTokenArgs args)
        => GetTokenAsync(args, "office");

    public Task<GetTokenResult> GetEmployeeTokenAsync(GetTokenArgs args)
        => GetTokenAsync(args, "employee");

    /// <summary>
    /// Exchanges an existing fast token for a session token in the given scope; the reply has no
    /// change-password flag, so false is set here.
    /// </summary>
    public async Task<GetTokenResult> GetFastTokenAsync(string domain, long idCompanyRestriction, string scope, string token)
    {
        var request = new GetFastTokenRequest { Domain = domain, IdCompanyRestriction = idCompanyRestriction, FastToken = token, Scope = scope };
        var response = await _authClient.GetFastTokenAsync(request);

        return new GetTokenResult
        {
            ChangePasswordRequired = false,
            Expiration = response.Expiration.ToDateTime(),
            Token = response.Token
        };
    }

    public async Task<GetTokenResult> RenewTokenAsync()
    {
        // The request carries no fields, so no argument from this class says which token is
        // renewed.
        var response = await _authClient.RenewTokenAsync(new RenewTokenRequest());

        return new GetTokenResult
        {
            ChangePasswordRequired = false,
            Expiration = response.Expiration.ToDateTime(),
            Token = response.Token
        };
    }

    private async Task<GetTokenResult> GetTokenAsync(GetTokenArgs args, string scope)
    {
        var tokenRequest = new GetTokenRequest
        {
            Domain = args.Domain,
            GrantType = "password",
            IdCompanyRestriction = args.IdCompanyRestriction,
            Password = args.Password ?? string.Empty,
            Scope = scope,
            SuperUsername = args.SuperUser ?? string.Empty,
            Username = args.Username
        };

        var response = await _authClient.GetTokenAsync(tokenRequest);

        return new GetTokenResult
        {
            ChangePasswordRequired = response.ChangePasswordRequired,
            Expiration = response.Expiration.ToDateTime(),
            Token = response.Token
        };
    }
}
