/*
 * Persists session data in browser local storage through Blazored.LocalStorage. It stores the
 * authentication token with its expiration, the current company and companies-group ids, and the
 * last logged-in company id. Ids are written as strings encoded by UtilCrypto and decoded on read,
 * so each getter must use the same key as its setter.
 */
using Blazored.LocalStorage;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Application.LocalStorage;

namespace Zenrinia.Spa.Services.Application.LocalStorage;

public class MainLocalStorageService : IMainLocalStorageService
{
	private readonly ILocalStorageService _localStorage;

	public MainLocalStorageService(ILocalStorageService localStorage)
	{
		_localStorage = localStorage;
	}

	public async Task<AuthenticationData> GetAuthenticationDataAsync()
	{
		var result = new AuthenticationData
		{
			Token = await _localStorage.GetItemAsStringAsync("auth.token"),
			TokenExpiration = await _localStorage.GetItemAsync<DateTime>("auth.token-expiration")
		};

		return result;
	}

	public async Task SetAuthenticationDataAsync(AuthenticationData data)
	{
		await _localStorage.SetItemAsStringAsync("auth.token", data.Token);
		await _localStorage.SetItemAsync("auth.token-expiration", data.TokenExpiration);
	}

	public async Task<long> GetCurrentCompanyIdAsync()
	{
		// A missing or empty value yields 0. A decoded string that is not a valid long also yields
		// 0, because TryParse leaves result at 0 when it fails, and any exception from decoding is
		// mapped to 0 as well.
		String? idCompany = await _localStorage.GetItemAsStringAsync("logged-in-user.currentCompanyId");

		if (String.IsNullOrEmpty(idCompany))
			return 0;

		try
		{
			Int64.TryParse(UtilCrypto.Deobfuscate(idCompany), out long result);

			return result;
		}
		catch
		{
			return 0;
		}
	}

	public async Task<long> GetLastLoggedInCompanyIdAsync()
	{
		String? idCompany = await _localStorage.GetItemAsStringAsync("preferences.lastLoggedInCompanyId");

		if (String.IsNullOrEmpty(idCompany))
			return 0;

		try
		{
			Int64.TryParse(UtilCrypto.Deobfuscate(idCompany), out long result);

			return result;
		}
		catch
		{
			return 0;
		}
	}

	public async Task SetLastLoggedInCompanyIdAsync(long idCompany)
	{
		String value = UtilCrypto.Obfuscate(idCompany.ToString());

		await _localStorage.SetItemAsStringAsync("preferences.lastLoggedInCompanyId", value);
	}

	public async Task SetCurrentCompanyIdAsync(long idCompany)
	{
		String value = UtilCrypto.Obfuscate(idCompany.ToString());

		await _localStorage.SetItemAsStringAsync("logged-in-user.currentCompanyId", value);
	}

	public async Task<long> GetCurrentCompaniesGroupIdAsync()
	{
		String? idCompaniesGroup = await _localStorage.GetItemAsStringAsync("logged-in-user.currentCompaniesGroupId");

		if (String.IsNullOrEmpty(idCompaniesGroup))
			return 0;

		try
		{
			Int64.TryParse(UtilCrypto.Deobfuscate(idCompaniesGroup), out long result);

			return result;
		}
		catch
		{
			return 0;
		}
	}

	public async Task SetCurrentCompaniesGroupIdAsync(long idCompaniesGroup)
	{
		String value = UtilCrypto.Obfuscate(idCompaniesGroup.ToString());

		await _localStorage.SetItemAsStringAsync("logged-in-user.currentCompaniesGroupId", value);
	}

	/// <summary>
	/// Overwrites the keys rather than removing them: the ids are stored as encoded zeros and the
	/// token as a default AuthenticationData. The last logged-in company id is not touched by this
	/// call.
	/// </summary>
	public async Task ClearSessionDataAsync()
	{
		await this.SetCurrentCompanyIdAsync(0);
		await this.SetCurrentCompaniesGroupIdAsync(0);
		await this.SetAuthenticationDataAsync(new AuthenticationData());
	}
}
