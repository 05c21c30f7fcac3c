/*
 * Runs sign-in, sign-out and session recovery by coordinating the auth state, the logged-in user
 * state, local storage and the app RPC. Sign-in clears stored session data and authenticates, and
 * only on a full success does it store a server-encrypted token and load the user. Recovery works
 * the other way: it reads the stored token and has the server decrypt it, then restores the
 * selected company and group, checking the company assignment of non-admin users. Each public
 * method ends by updating the Sentry scope.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Util.Application;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.LocalStorage;
using Zenrinia.Spa.Services.Application.Sentry;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// Facade service to perform the authentication process, affecting the auth state and other specific states. 
/// </summary>
public class AuthStateFacadeService(IAppRpc appRpc,
    ILogger<AuthStateFacadeService> logger,
    IMainLocalStorageService mainLocalStorage,
    LoggedInUserStateService loggedInUserState,
    ISentrySupportService sentrySupportService,
    UserAssignedCompanySharedStateService userAssignedCompanyState,
    UserAuthStateService authStateService)
{
    /// <summary>
    /// Holds the same UserAuthStateService instance passed in as authStateService, and every auth
    /// state read and change in this class goes through it.
    /// </summary>
    private readonly UserAuthStateService _authStateFacade = authStateService;

    /// <summary>
    /// Authenticates the user and loads some initial data(such as user info).
    /// </summary>
    public async Task AuthenticateAsync(string fullUserName, string password)
    {
        // Splits the full user name into user, domain and super-user parts, which are passed
        // separately to authentication.
        var username = UserNameParser.Parse(fullUserName);
        await mainLocalStorage.ClearSessionDataAsync();
        await _authStateFacade.AuthenticateAsync(username.User, username.Domain, username.SuperUser, password);

        // A user who must change password is authenticated but gets no stored token and no loaded
        // user info.
        if (_authStateFacade.State.IsAuthenticated && !_authStateFacade.State.ChangePasswordRequired)
        {
            // Only the server-encrypted token is written to local storage, and recovery decrypts
            // it through the server again.
            var encryptedToken = await appRpc.ServerEncryptAsync(_authStateFacade.State.Token!);
            await mainLocalStorage.SetAuthenticationDataAsync(new()
            {
                TokenExpiration = _authStateFacade.State.Expiration,
                Token = encryptedToken
            });

            await loggedInUserState.LoadLoggedInUserInfoAsync();
        }

        try
        {
            sentrySupportService.UpdateScope();
        }
        catch
        {
            // prevents service to throw an exception when not running on web assembly
        }
    }

    /// <summary>
    /// Starts the logout process.
    /// </summary>
    public async Task LogoutAsync()
    {
        loggedInUserState.ClearUserInfo();
        await mainLocalStorage.ClearSessionDataAsync();
        _authStateFacade.Logout();

        try
        {
            sentrySupportService.UpdateScope();
        }
        catch
        {
            // prevents service to throw an exception when not running on web assembly
        }
    }

    /// <summary>
    /// Tries to recover the user session from the local storage data.
    /// </summary>
    public async Task<bool> TryRecoverUserSessionAsync()
    {
        logger.LogInformation("Trying to recover user session...");

        var authData = await mainLocalStorage.GetAuthenticationDataAsync();

        // A blank token or an expired one ends recovery at once, before any server call.
        if (string.IsNullOrWhiteSpace(authData.Token) || authData.IsTokenExpired())
        {
            logger.LogInformation("No auth data found in local storage. Recover session failed.");
            return false;
        }

        logger.LogInformation("Auth data found in local storage. Recovering auth token.");
        var token = await appRpc.ServerDecryptAsync(authData.Token);
        _authStateFacade.SetAuthenticated(token, authData.TokenExpiration, false);
        logger.LogInformation("Auth token recovered");

        var idCompany = await mainLocalStorage.GetCurrentCompanyIdAsync();
        var idCompaniesGroup = await mainLocalStorage.GetCurrentCompaniesGroupIdAsync();

        logger.LogInformation("IDs recovered from local storage ({IdCompany}, {IdCompaniesGroup})",
            idCompany,
            idCompaniesGroup);

        // The token is already set in the auth state at this point, so a zero company or group ID,
        // for example 12 and 0, logs out again before returning false.
        if (idCompany == 0 || idCompaniesGroup == 0)
        {
            logger.LogInformation("No valid IDs found in local storage.");
            _authStateFacade.Logout();
            return false;
        }

        logger.LogInformation("Loading user info from server...");
        await loggedInUserState.LoadLoggedInUserInfoAsync();

        if (loggedInUserState.State.CurrentUser is not null)
            logger.LogInformation("User info loaded for user ID {UserId}", loggedInUserState.State.CurrentUser.Id);
        else
        {
            // This path returns false without calling Logout, so the token set above stays in the
            // auth state.
            logger.LogInformation("User info load failed. Recover session failed.");
            return false;
        }

        var assignedCategories = Array.Empty<long>().AsEnumerable();
        var assignedEmployees = Array.Empty<long>().AsEnumerable();

        var currentUser = loggedInUserState.State.CurrentUser;
        // Admin users skip the assignment lookup and select the company with empty category and
        // employee lists.
        if (!currentUser.IsAdminUser)
        {
            // SingleOrDefault yields null when the user has no assignment for the company and
            // throws when there is more than one.
            var userAssignedCompany = (await userAssignedCompanyState.GetForUserAndCompanyAsync(currentUser.Id, idCompany)).SingleOrDefault();

            if (userAssignedCompany is not null)
                logger.LogInformation("Selected company with ID {CompanyId}.", userAssignedCompany.Id);
            else
            {
                logger.LogInformation("Assigned company not found. Recover session failed for company ID {CompanyId}.", idCompany);
                return false;
            }

            assignedCategories = userAssignedCompany?.GetAssignedCategories() ?? [];
            assignedEmployees = userAssignedCompany?.GetAssignedEmployees() ?? [];
        }

        // Selects the company and group read from local storage, together with the assigned
        // category and employee IDs gathered above.
        await loggedInUserState.SetSelectedCompanyAsync(idCompany,
            idCompaniesGroup,
            assignedCategories,
            assignedEmployees);
        logger.LogInformation("Session recovered.");

        try
        {
            sentrySupportService.UpdateScope();
        }
        catch
        {
            // prevents service to throw an exception when not running on web assembly
        }
        return true;
    }
}
