/*
 * Copies the current user identity from the application context into the Sentry scope, so later
 * events carry it. The scope's user is replaced on every call, so the method must be called again
 * whenever the authentication state or the company changes.
 */
using Sentry;

namespace Zenrinia.Spa.Services.Application.Sentry;

public class SentrySupportService : ISentrySupportService
{
    private readonly IApplicationContextProvider _appContext;

    public SentrySupportService(IApplicationContextProvider appContext)
    {
        _appContext = appContext;
    }

    public void UpdateScope()
    {
        SentryUser? user;

        if (_appContext.IsAuthenticated)
        {
            // Authenticated users get their user id, plus the domain and company ids under short
            // keys; a missing company is recorded as "-".
            user = new SentryUser
            {
                Id = _appContext.IdUser.ToString(),
                Other = new Dictionary<string, string>
                {
                    { "d", _appContext.IdDomain.ToString() },
                    { "c", _appContext.IdCompanyValue?.ToString()??"-" }
                }
            };
        }
        else
        {
            // Anonymous sessions use the id "0", which overwrites any user set earlier.
            user = new SentryUser
            {
                Id = "0"
            };
        }

        SentrySdk.ConfigureScope(scope =>
        {
            scope.User = user;
        });
    }
}
