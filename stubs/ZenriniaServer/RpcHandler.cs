// Stand-in for the Zenrinia back-end server (not part of this code): answers every rpc generically, by the method's
// name and the shape of its messages, from the in-memory store.

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using static ZenriniaServer.MessageFields;

namespace ZenriniaServer;

/// <summary>
/// <c>Get…</c>/<c>Search…</c> fill the response's DTO fields with the stored DTOs of their type that match the
/// request's non-zero id fields (a repeated field gets all, a single one the first; a settings DTO with no id its
/// defaults); <c>GetCurrentUser…</c> answers
/// from the token's user; <c>Save…</c>, <c>Add…</c>, <c>Create…</c> and <c>Update…</c> store the request's DTOs
/// (a new id when it is 0) and return them; <c>Delete…</c> removes. Auth signs in, App encrypts, decrypts and tells
/// the time, the licence service refuses (every flag false). Anything else gets an empty response. Every call but
/// sign-in and the session-restore decrypt needs a valid token.
/// </summary>
public sealed class RpcHandler(DataStore store, TokenService tokens, ServiceCatalogue catalogue)
{
    private static readonly string[] QueryPrefixes = ["Get", "Search"];
    private static readonly string[] StorePrefixes = ["Save", "Add", "Create", "Update"];

    public byte[] Handle(ServiceMethod method, byte[] requestBytes, ServerCallContext context)
    {
        var session = IsOpen(method) ? null : tokens.Validate(context);
        var request = method.Input.Parser?.ParseFrom(requestBytes);
        var response = Create(method.Output);
        if (response is null)
            return [];

        Answer(method, request, response, session);
        return response.ToByteArray();
    }

    private static bool IsAuth(ServiceMethod method) => method.ServiceName.StartsWith("Auth", StringComparison.Ordinal);

    private static bool IsOpen(ServiceMethod method) =>
        (IsAuth(method) && method.Name is "GetToken" or "GetFastToken") || method.Name == "ServerDecrypt";

    private static bool IsLicence(ServiceMethod method) =>
        method.ServiceName.Contains("License", StringComparison.OrdinalIgnoreCase)
        || method.ServiceName.Contains("Licence", StringComparison.OrdinalIgnoreCase);

    private void Answer(ServiceMethod method, IMessage? request, IMessage response, Session? session)
    {
        if (IsLicence(method))
        {
            FillWithEmpty(response, 3);
            return;
        }

        switch (method.Name)
        {
            case "GetEmployeePortalAuthToken":
                // A token of the employee's user, which the employee portal exchanges (GetFastToken).
                if (store.Query(catalogue.Messages["EmployeeDto"], request).FirstOrDefault() is { } employee
                    && store.Query(catalogue.Messages["UserDto"], null).FirstOrDefault(o => ReadId(o, "id") == ReadId(employee, "idUser")) is { } user)
                    WriteFirstString(response, tokens.TokenOf(tokens.Issue(user)));
                return;
            case "GetToken" when IsAuth(method):
                var (signedIn, changePasswordRequired) = tokens.SignIn(Text(request, "domain"), Text(request, "username"),
                    Text(request, "superUsername"), Text(request, "password"));
                WriteToken(response, signedIn);
                Write(response, "changePasswordRequired", changePasswordRequired);
                return;
            case "RenewToken" when IsAuth(method):
                WriteToken(response, tokens.Renew(session!));
                return;
            case "GetFastToken" when IsAuth(method):
                WriteToken(response, tokens.Exchange(Text(request, "fastToken"), Text(request, "domain")));
                return;
            case "ServerEncrypt":
                WriteFirstString(response, tokens.Encrypt(FirstString(request)));
                return;
            case "ServerDecrypt":
                WriteFirstString(response, tokens.Decrypt(FirstString(request)));
                return;
            case "GetZenriniaTime":
                WriteTime(response, DateTime.UtcNow);
                return;
        }

        if (method.Name.StartsWith("GetCurrentUser", StringComparison.Ordinal))
            AnswerCurrentUser(response, session!);
        else if (QueryPrefixes.Any(o => method.Name.StartsWith(o, StringComparison.Ordinal)))
            AnswerQuery(request, response);
        else if (StorePrefixes.Any(o => method.Name.StartsWith(o, StringComparison.Ordinal)))
            AnswerStore(request, response);
        else if (method.Name.StartsWith("Delete", StringComparison.Ordinal))
            AnswerDelete(method, request);
    }

    private void AnswerQuery(IMessage? request, IMessage response)
    {
        if (IsStoredDto(response.Descriptor) && store.Query(response.Descriptor, request).FirstOrDefault() is { } dto)
            response.MergeFrom(dto.ToByteString());
        foreach (var field in MessageFieldsOf(response.Descriptor).Where(o => DataStore.IsStorable(o.MessageType)))
            WriteMessages(response, field, store.Query(field.MessageType, request));
        // Settings and options (a DTO with no id to store it by) come back with their defaults.
        foreach (var field in MessageFieldsOf(response.Descriptor).Where(o =>
                     !o.IsRepeated && o.MessageType.Name.EndsWith("Dto") && !DataStore.IsStorable(o.MessageType)))
            if (field.Accessor.GetValue(response) is null && Create(field.MessageType) is { } defaults)
                field.Accessor.SetValue(response, defaults);
    }

    /// <summary>
    /// The token's user for UserDto fields; other DTOs by the user's id field of their name (idDomain...); a repeated
    /// field gets the stored DTOs of its type in the user's domain (GetCurrentUserCompanies...).
    /// </summary>
    private void AnswerCurrentUser(IMessage response, Session session)
    {
        var user = tokens.UserOf(session)
                   ?? throw new RpcException(new Status(StatusCode.Unauthenticated, "The token's user no longer exists"));

        IMessage? Related(MessageDescriptor type)
        {
            if (type.FullName == user.Descriptor.FullName)
                return user;
            var entity = type.Name.EndsWith("Dto") ? type.Name[..^3] : type.Name;
            var idField = user.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o =>
                IsIdName(o.Name) && o.Name.EndsWith(entity, StringComparison.OrdinalIgnoreCase));
            var id = idField is null ? null : ReadNumber(user, idField);
            return id is null or 0 ? null : store.Query(type, null).FirstOrDefault(o => ReadId(o, "id") == id);
        }

        if (IsStoredDto(response.Descriptor) && Related(response.Descriptor) is { } itself)
            response.MergeFrom(itself.ToByteString());
        foreach (var field in MessageFieldsOf(response.Descriptor))
            if (!field.IsRepeated && Related(field.MessageType) is { } related)
                WriteMessages(response, field, [related]);
            else if (field.IsRepeated && DataStore.IsStorable(field.MessageType))
                WriteMessages(response, field, store.Query(field.MessageType, null).Where(o =>
                    Find(o.Descriptor, "idDomain") is null || ReadId(o, "idDomain") == session.IdDomain));
    }

    private void AnswerStore(IMessage? request, IMessage response)
    {
        if (request is null)
            return;
        var saved = DtosIn(request).Select(o => store.Store(o)).ToList();
        if (IsStoredDto(response.Descriptor) && saved.FirstOrDefault(o => o.Descriptor == response.Descriptor) is { } itself)
            response.MergeFrom(itself.ToByteString());
        foreach (var field in MessageFieldsOf(response.Descriptor))
            WriteMessages(response, field, saved.Where(o => o.Descriptor.FullName == field.MessageType.FullName));
        if (saved.Count > 0 && Find(response.Descriptor, "id") is { IsRepeated: false } && Find(saved[0].Descriptor, "id") is not null)
            Write(response, "id", ReadId(saved[0], "id"));
    }

    /// <summary>Removes the request's DTOs, else the DTOs named by the method (DeleteX: XDto) matching its id fields.</summary>
    private void AnswerDelete(ServiceMethod method, IMessage? request)
    {
        if (request is null)
            return;
        var dtos = DtosIn(request).ToList();
        foreach (var dto in dtos)
            store.Remove(dto);
        if (dtos.Count > 0)
            return;

        var entity = method.Name["Delete".Length..];
        string[] names = [entity + "Dto", (entity.EndsWith("ies") ? entity[..^3] + "y" : entity.TrimEnd('s')) + "Dto"];
        foreach (var name in names.Distinct())
            if (catalogue.Messages.TryGetValue(name, out var type))
                store.Remove(type, request);
    }

    /// <summary>The storable DTOs a request carries, single or repeated.</summary>
    private static IEnumerable<IMessage> DtosIn(IMessage request)
    {
        foreach (var field in MessageFieldsOf(request.Descriptor).Where(o => DataStore.IsStorable(o.MessageType)))
        {
            var value = field.Accessor.GetValue(request);
            if (field.IsRepeated)
                foreach (var item in ((System.Collections.IEnumerable)value).Cast<IMessage>())
                    yield return item;
            else if (value is IMessage item)
                yield return item;
        }
    }

    private static bool IsStoredDto(MessageDescriptor type) => type.Name.EndsWith("Dto") && DataStore.IsStorable(type);

    private void WriteToken(IMessage response, Session session)
    {
        Write(response, "token", tokens.TokenOf(session));
        Write(response, "expiration", session.ExpirationUtc);
    }

    private static string Text(IMessage? request, string name) => request is null ? string.Empty : ReadString(request, name) ?? string.Empty;

    private static string FirstString(IMessage? request) =>
        request?.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => o is { FieldType: FieldType.String, IsRepeated: false })
            is { } field ? (string)field.Accessor.GetValue(request) : string.Empty;

    private static void WriteFirstString(IMessage response, string value)
    {
        if (response.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => o is { FieldType: FieldType.String, IsRepeated: false })
            is { } field)
            field.Accessor.SetValue(response, value);
    }

    private static void WriteTime(IMessage response, DateTime utc)
    {
        if (response is Timestamp timestamp)
            timestamp.MergeFrom(Timestamp.FromDateTime(utc));
        foreach (var field in response.Descriptor.Fields.InDeclarationOrder()
                     .Where(o => o is { FieldType: FieldType.Message, IsRepeated: false } && o.MessageType.FullName == Timestamp.Descriptor.FullName))
            field.Accessor.SetValue(response, Timestamp.FromDateTime(utc));
    }

    /// <summary>Sets every unset single message field to an empty message (all flags false), a few levels deep.</summary>
    private static void FillWithEmpty(IMessage message, int depth)
    {
        if (depth == 0)
            return;
        foreach (var field in MessageFieldsOf(message.Descriptor).Where(o => !o.IsRepeated))
        {
            if (field.Accessor.GetValue(message) is not IMessage value)
            {
                value = Create(field.MessageType);
                if (value is null)
                    continue;
                field.Accessor.SetValue(message, value);
            }

            FillWithEmpty(value, depth - 1);
        }
    }
}
