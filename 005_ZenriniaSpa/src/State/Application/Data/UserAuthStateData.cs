/*
 * Carries an auth token, its expiration and a password-change flag, and derives from them whether
 * the session counts as authenticated.
 */
using System;

namespace Zenrinia.Spa.State.Application.Data;

public record UserAuthStateData(string Token, DateTime Expiration, bool ChangePasswordRequired)
{
    public string Token { get; init; } = Token;

    public DateTime Expiration { get; init; } = Expiration;

    public bool ChangePasswordRequired { get; init; } = ChangePasswordRequired;

    public bool IsAuthenticated
    {
        // Evaluated on every read, so it turns false once DateTime.UtcNow passes Expiration; the
        // comparison ignores DateTime.Kind, so Expiration must hold UTC.
        get
        {
            // Check Token
            if (String.IsNullOrEmpty(Token))
                return false;

            // Check Expiration
            if (Expiration < DateTime.UtcNow)
                return false;

            return true;
        }
    }
}
