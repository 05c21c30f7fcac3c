using Grpc.Core;
using Microsoft.Extensions.Logging;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.State.Application;

/// <summary>
///     Estado de la aplicación que contiene la información de autenticación del usuario: el token, su fecha de
///     expiración y si se requiere el cambio de contraseña.
///     Observa <see cref="LoadableStateService{TStateService,TStateData}" /> para obtener más detalles
///     sobre el mecanismo de obtención de los datos del estado y sus diferentes eventos.
/// </summary>
public class UserAuthStateService : LoadableStateService<UserAuthStateService, UserAuthStateData>
{
    private readonly IAuthRpc _authRpc;

    public UserAuthStateService(ILogger<UserAuthStateService> logger, IAuthRpc authRpc) : base(logger)
    {
        _authRpc = authRpc;
    }

    /// <summary>
    /// The default expiration is one day in the past so an empty token always counts as expired.
    /// </summary>
    protected override UserAuthStateData CreateDefaultState() =>
        new(string.Empty, UtilDateTime.NowUtc.AddDays(-1), false);

    public void Logout()
    {
        State = CreateDefaultState();
        
        // Clearing the static token stops later gRPC calls from sending the old credentials.
        GrpcClientFactory.JwtToken = null;

        NotifyStateChanged();
    }

    public async Task AuthenticateAsync(string userName, string domain, string superUser, string password)
    {
        // The previous token is discarded before the request, so a failed sign-in leaves the user
        // signed out.
        State = CreateDefaultState();
        NotifyStateIsLoading();

        try
        {
            var rpcResult = await _authRpc.GetUserTokenAsync(new GetTokenArgs
            {
                Domain = domain, Password = password, SuperUser = superUser, Username = userName,
                IdCompanyRestriction = 0
            });

            // A null token is kept as an empty string in state, while the gRPC client receives it
            // unchanged.
            State = new UserAuthStateData(rpcResult.Token ?? string.Empty, rpcResult.Expiration,
                rpcResult.ChangePasswordRequired);
            
            GrpcClientFactory.JwtToken = rpcResult.Token;

            NotifyStateChanged();
        }
        catch (RpcException)
        {
            // Only RpcException is turned into an authentication error; other exceptions
            // propagate.
            NotifyStateLoadingError(AppStrings.Error_AuthenticationError);
        }
    }

    public void SetAuthenticated(string token, DateTime tokenExpiration, bool changePasswordRequired)
    {
        State = new UserAuthStateData(token, tokenExpiration, changePasswordRequired);
        GrpcClientFactory.JwtToken = token;

        NotifyStateChanged();
    }

    /// <summary>
    /// Unlike the other setters this does not call NotifyStateChanged, and a failing RPC propagates
    /// with the old state intact.
    /// </summary>
    public async Task RenewTokenAsync()
    {
        var rpcResult = await _authRpc.RenewTokenAsync();

        State = new UserAuthStateData(rpcResult.Token ?? string.Empty, rpcResult.Expiration,
            rpcResult.ChangePasswordRequired);
        
        GrpcClientFactory.JwtToken = rpcResult.Token;
    }
}
