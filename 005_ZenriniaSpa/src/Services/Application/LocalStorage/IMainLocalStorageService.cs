using Zenrinia.Spa.Model.Application.LocalStorage;

namespace Zenrinia.Spa.Services.Application.LocalStorage;

/// <summary>
/// The browser's local storage as the main application uses it: the session token and the
/// current company and companies group.
/// </summary>
public interface IMainLocalStorageService
{
	Task<AuthenticationData> GetAuthenticationDataAsync();

	Task SetAuthenticationDataAsync(AuthenticationData data);

	Task<long> GetCurrentCompanyIdAsync();

	Task<long> GetLastLoggedInCompanyIdAsync();

	Task SetLastLoggedInCompanyIdAsync(long idCompany);

	Task SetCurrentCompanyIdAsync(long idCompany);

	Task<long> GetCurrentCompaniesGroupIdAsync();

	Task SetCurrentCompaniesGroupIdAsync(long idCompaniesGroup);

	Task ClearSessionDataAsync();
}
