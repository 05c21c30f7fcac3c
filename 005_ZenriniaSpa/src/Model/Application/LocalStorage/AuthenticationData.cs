using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Application.LocalStorage;

/// <summary>
/// The session token kept in local storage (server-encrypted) and its expiry.
/// </summary>
public class AuthenticationData
{
	public string Token { get; set; } = string.Empty;

	public DateTime TokenExpiration { get; set; }

	/// <summary>
	/// An unset expiry counts as expired.
	/// </summary>
	public bool IsTokenExpired() => TokenExpiration <= UtilDateTime.Now;
}
