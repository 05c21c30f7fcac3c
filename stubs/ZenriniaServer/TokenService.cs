// Stand-in for the Zenrinia back-end server (not part of this code): signs users in against the seeded users and
// passwords, and issues and checks the bearer tokens.

using System.Text.Json;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.DataProtection;
using static ZenriniaServer.MessageFields;

namespace ZenriniaServer;

/// <summary>Who a token stands for, and until when.</summary>
public sealed record Session(long IdUser, long IdDomain, DateTime ExpirationUtc);

/// <summary>
/// Tokens are the session protected by ASP.NET Core data protection, so the server keeps no list of them; the same
/// protection round-trips the App service's ServerEncrypt/ServerDecrypt values.
/// </summary>
public sealed class TokenService
{
    private readonly DataStore _store;
    private readonly ServiceCatalogue _catalogue;
    private readonly IDataProtector _tokenProtector;
    private readonly IDataProtector _valueProtector;
    private readonly TimeSpan _tokenLifetime;

    public TokenService(DataStore store, ServiceCatalogue catalogue, IDataProtectionProvider protection,
        IConfiguration configuration)
    {
        _store = store;
        _catalogue = catalogue;
        _tokenProtector = protection.CreateProtector("ZenriniaServer.Token");
        _valueProtector = protection.CreateProtector("ZenriniaServer.ServerEncrypt");
        _tokenLifetime = TimeSpan.FromMinutes(configuration.GetValue("TokenLifetimeMinutes", 480));
    }

    /// <summary>
    /// Checks user name, domain name and password (the super user's, where one is named, who must be an
    /// administrator) against the seed.
    /// </summary>
    public (Session Session, bool ChangePasswordRequired) SignIn(string domain, string userName, string superUserName,
        string password)
    {
        var domainDto = Dtos("DomainDto").FirstOrDefault(o =>
            string.Equals(ReadString(o, "name"), domain, StringComparison.OrdinalIgnoreCase));
        if (domainDto is null)
            throw Refused();
        var idDomain = ReadId(domainDto, "id");
        var users = Dtos("UserDto").Where(o => ReadId(o, "idDomain") == idDomain).ToList();
        var user = users.FirstOrDefault(o => string.Equals(ReadString(o, "name"), userName, StringComparison.OrdinalIgnoreCase));
        var checkedUser = string.IsNullOrEmpty(superUserName)
            ? user
            : users.FirstOrDefault(o => ReadBool(o, "isAdminUser")
                                        && string.Equals(ReadString(o, "name"), superUserName, StringComparison.OrdinalIgnoreCase));
        if (user is null || checkedUser is null || _store.PasswordOf(ReadId(checkedUser, "id")) is not { } expected
            || expected != password)
            throw Refused();

        return (Issue(user), ReadBool(user, "changePasswordRequired"));
    }

    /// <summary>
    /// Renews the password of a "user@domain" whose old password is right, and clears its changePasswordRequired;
    /// false where user or old password is wrong.
    /// </summary>
    public bool RenewPassword(string fullUserName, string oldPassword, string newPassword)
    {
        var at = fullUserName.IndexOf('@');
        Session session;
        try
        {
            session = SignIn(at < 0 ? string.Empty : fullUserName[(at + 1)..], at < 0 ? fullUserName : fullUserName[..at],
                string.Empty, oldPassword).Session;
        }
        catch (RpcException)
        {
            return false;
        }

        var user = UserOf(session)!;
        _store.SetPassword(ReadId(user, "id"), newPassword);
        Write(user, "changePasswordRequired", false);
        _store.Store(user);
        return true;
    }

    public Session Issue(IMessage user) =>
        new(ReadId(user, "id"), ReadId(user, "idDomain"), DateTime.UtcNow.Add(_tokenLifetime));

    public Session Renew(Session session) => session with { ExpirationUtc = DateTime.UtcNow.Add(_tokenLifetime) };

    /// <summary>A new token for the user of a valid token of this server, where the domain (when given) is theirs.</summary>
    public Session Exchange(string fastToken, string domain)
    {
        var session = Validate(fastToken);
        if (!string.IsNullOrEmpty(domain) && !Dtos("DomainDto").Any(o => ReadId(o, "id") == session.IdDomain
                && string.Equals(ReadString(o, "name"), domain, StringComparison.OrdinalIgnoreCase)))
            throw Refused();
        return Renew(session);
    }

    public string TokenOf(Session session) => _tokenProtector.Protect(JsonSerializer.Serialize(session));

    /// <summary>The session of a token that this server issued and that has not expired, else an Unauthenticated error.</summary>
    public Session Validate(string? token)
    {
        if (string.IsNullOrWhiteSpace(token))
            throw new RpcException(new Status(StatusCode.Unauthenticated, "Missing authorization token"));
        Session? session;
        try
        {
            session = JsonSerializer.Deserialize<Session>(_tokenProtector.Unprotect(token));
        }
        catch (Exception e) when (e is System.Security.Cryptography.CryptographicException or JsonException)
        {
            session = null;
        }

        if (session is null || session.ExpirationUtc <= DateTime.UtcNow)
            throw new RpcException(new Status(StatusCode.Unauthenticated, "Invalid or expired authorization token"));
        return session;
    }

    /// <summary>The session of the call's "authorization: Bearer token" header.</summary>
    public Session Validate(ServerCallContext context)
    {
        var header = context.RequestHeaders.GetValue("authorization");
        var token = header?.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) == true ? header[7..].Trim() : header;
        return Validate(token);
    }

    public IMessage? UserOf(Session session) =>
        Dtos("UserDto").FirstOrDefault(o => ReadId(o, "id") == session.IdUser);

    public string Encrypt(string value) => _valueProtector.Protect(value);

    public string Decrypt(string value)
    {
        try
        {
            return _valueProtector.Unprotect(value);
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, "The value was not encrypted by this server"));
        }
    }

    private IReadOnlyList<IMessage> Dtos(string messageName) =>
        _catalogue.Messages.TryGetValue(messageName, out var descriptor) ? _store.Query(descriptor, null) : [];

    private static RpcException Refused() =>
        new(new Status(StatusCode.Unauthenticated, "Wrong user name, domain or password"));
}
