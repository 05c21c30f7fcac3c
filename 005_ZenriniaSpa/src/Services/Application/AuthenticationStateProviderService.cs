/*
 * Bridges UserAuthStateService to Blazor authentication. The constructor subscribes to
 * StateChanged, and each change pushes a freshly computed AuthenticationState through
 * NotifyAuthenticationStateChanged. Whether the user counts as signed in depends only on whether a
 * token is present.
 */
using Microsoft.AspNetCore.Components.Authorization;

using System.Security.Claims;

using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.Services.Application;

public class AuthenticationStateProviderService : AuthenticationStateProvider
{
	private readonly UserAuthStateService _authStateService;

	public AuthenticationStateProviderService(UserAuthStateService authState)
	{
		_authStateService = authState;
		_authStateService.StateChanged += AuthStateService_StateChanged;
	}

	private void AuthStateService_StateChanged(UserAuthStateService state)
	{
		NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
	}

	public override Task<AuthenticationState> GetAuthenticationStateAsync()
	{
		// A blank token gives an identity with no authentication type, which Blazor treats as
		// anonymous. Otherwise the fixed "token" type marks the principal as authenticated.
		if (string.IsNullOrWhiteSpace(_authStateService.State.Token))
			return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity())));

		ClaimsIdentity identity = new ClaimsIdentity(
			new Claim[] { new Claim(ClaimTypes.Name, "user") },
			"token"
		);

		return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(identity)));
	}
}
