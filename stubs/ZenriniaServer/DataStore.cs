// Stand-in for the Zenrinia back-end server (not part of this code): keeps the DTOs in memory, by message name,
// loaded at start from seed.json.

using System.Text.Json;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using static ZenriniaServer.MessageFields;

namespace ZenriniaServer;

/// <summary>
/// The stored DTOs. A DTO type is keyed by its "id" field, or where it has none by its "idSomething" fields (one
/// stored per company, say). A DTO is kept with the context of the request that saved it (the request's own id and
/// period fields that the DTO lacks: the idCompany of a company's print settings, the year and month of a month's
/// planning), which is part of its key where it has no "id" field, and which queries filter by as by its fields.
/// A DTO with neither key fields nor context is not stored.
/// </summary>
public sealed class DataStore
{
    /// <summary>The seed file's entry that is not a DTO: user id to password.</summary>
    public const string PasswordsKey = "UserPasswords";

    /// <summary>Request fields besides the id fields that tell what a request is about.</summary>
    private static readonly string[] PeriodNames = ["year", "month"];

    private sealed record Entry(IMessage Dto, IReadOnlyDictionary<string, long> Context);

    private readonly object _lock = new();
    private readonly Dictionary<string, List<Entry>> _items = new(StringComparer.Ordinal);
    private readonly Dictionary<long, string> _passwords = new();
    private readonly Dictionary<string, long> _reservedIds = new(StringComparer.Ordinal);
    /// <summary>
    /// Reads the seed: an object whose keys are DTO message names, each holding an array of DTOs in protobuf JSON,
    /// plus <see cref="PasswordsKey"/>. Entries of messages the gRPC assembly does not hold (yet) are skipped.
    /// </summary>
    public static DataStore Load(string seedPath, ServiceCatalogue catalogue, ILogger logger)
    {
        var store = new DataStore();
        var parser = new JsonParser(JsonParser.Settings.Default.WithIgnoreUnknownFields(true));
        using var document = JsonDocument.Parse(File.ReadAllText(seedPath),
            new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
        foreach (var entry in document.RootElement.EnumerateObject())
        {
            if (entry.Name == PasswordsKey)
            {
                foreach (var password in entry.Value.EnumerateObject())
                    store._passwords[long.Parse(password.Name)] = password.Value.GetString() ?? string.Empty;
                continue;
            }

            if (!catalogue.Messages.TryGetValue(entry.Name, out var descriptor) || descriptor.Parser is null)
            {
                logger.LogWarning("Seed: no message {Message} in the gRPC assembly, its entries are skipped", entry.Name);
                continue;
            }

            foreach (var item in entry.Value.EnumerateArray())
            {
                try
                {
                    store.Store(parser.Parse(item.GetRawText(), descriptor), keepId: true);
                }
                catch (InvalidProtocolBufferException e)
                {
                    logger.LogWarning("Seed: an entry of {Message} is skipped: {Error}", entry.Name, e.Message);
                }
            }
        }

        return store;
    }

    public string? PasswordOf(long idUser)
    {
        lock (_lock)
            return _passwords.GetValueOrDefault(idUser);
    }

    public void SetPassword(long idUser, string password)
    {
        lock (_lock)
            _passwords[idUser] = password;
    }

    public static bool IsStorable(MessageDescriptor type) => KeyFields(type).Count > 0;

    /// <summary>
    /// A DTO kept by the context of its request alone: named …Dto, with no key fields and no stored DTO inside
    /// (print settings); a message holding stored DTOs is a container of them, not a record.
    /// </summary>
    public static bool IsKeptByContext(MessageDescriptor type) =>
        type.Name.EndsWith("Dto") && !IsStorable(type) && !MessageFieldsOf(type).Any(o => IsStorable(o.MessageType));

    /// <summary>
    /// An item of a list kept whole by the context of its request (AuthorizationItem: a user's denied permissions):
    /// no DTO, with no key fields and no message inside.
    /// </summary>
    public static bool IsListItem(MessageDescriptor type) =>
        !type.Name.EndsWith("Dto") && !IsStorable(type) && !MessageFieldsOf(type).Any()
        && !type.FullName.StartsWith("google.protobuf.", StringComparison.Ordinal);

    /// <summary>The request's non-zero id fields and period fields (year, month), by name.</summary>
    public static IReadOnlyDictionary<string, long> ContextOf(IMessage? request)
    {
        var context = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        if (request is null)
            return context;
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(o => IsContextName(o.Name)))
            if (ReadNumber(request, field) is long value and not 0)
                context[field.Name] = value;
        return context;
    }

    /// <summary>
    /// Copies of the stored DTOs of that type that match the request's id and period fields and dates; none for a request about
    /// a record not saved yet (an id field 0 and none other set: GetUserAuthorizationsDenied of a new user).
    /// </summary>
    public IReadOnlyList<IMessage> Query(MessageDescriptor type, IMessage? request)
    {
        var filters = FiltersFor(request, type);
        var context = ContextOf(request).Where(o => DtoField(type, o.Key) is null).ToList();
        var ids = request?.Descriptor.Fields.InDeclarationOrder().Where(o => IsIdName(o.Name)).ToList() ?? [];
        if (ids.Any(o => ReadNumber(request!, o) == 0) && ids.All(o => ReadNumber(request!, o) is null or 0 && !ReadNumbers(request!, o).Any()))
            return [];
        lock (_lock)
            return Items(type).Where(o => Matches(o.Dto, filters) && InContext(o, context) && InPeriod(o.Dto, request))
                .Select(o => Clone(o.Dto)).ToList();
    }

    /// <summary>
    /// Stores a copy of the DTO, with the request context's fields that it lacks (with a new id when its id is 0 or
    /// a client's temporary negative one, except from the seed, whose ids are kept: the employees tree's root has
    /// id 0), in place of the one with its key.
    /// </summary>
    public IMessage Store(IMessage dto, IReadOnlyDictionary<string, long>? context = null, bool keepId = false)
    {
        var stored = Clone(dto);
        var keys = KeyFields(stored.Descriptor);
        var kept = (context ?? new Dictionary<string, long>()).Where(o => DtoField(stored.Descriptor, o.Key) is null)
            .ToDictionary(o => o.Key, o => o.Value, StringComparer.OrdinalIgnoreCase);
        var idField = IdField(stored.Descriptor);
        if (keys.Count == 0 && kept.Count == 0)
            return stored;
        lock (_lock)
        {
            var items = Items(stored.Descriptor);
            if (!keepId && idField is not null && ReadNumber(stored, idField) <= 0)
                Write(stored, idField.Name, NextId(stored.Descriptor, idField));
            var index = items.FindIndex(o => keys.All(key => ReadNumber(o.Dto, key) == ReadNumber(stored, key))
                                             && (idField is not null || SameContext(o.Context, kept)));
            if (index >= 0)
                items[index] = new Entry(stored, kept);
            else
                items.Add(new Entry(stored, kept));
        }

        return Clone(stored);
    }

    /// <summary>Stores copies of the list items in place of those kept with the same context; none without a context.</summary>
    public void StoreList(MessageDescriptor type, IEnumerable<IMessage> items, IReadOnlyDictionary<string, long> context)
    {
        var kept = context.Where(o => DtoField(type, o.Key) is null).ToDictionary(o => o.Key, o => o.Value, StringComparer.OrdinalIgnoreCase);
        if (kept.Count == 0)
            return;
        lock (_lock)
        {
            var list = Items(type);
            list.RemoveAll(o => SameContext(o.Context, kept));
            list.AddRange(items.Select(o => new Entry(Clone(o), kept)));
        }
    }

    /// <summary>Removes the DTOs of that type with that DTO's key.</summary>
    public int Remove(IMessage dto)
    {
        var keys = KeyFields(dto.Descriptor);
        lock (_lock)
            return Items(dto.Descriptor).RemoveAll(o => keys.All(key => ReadNumber(o.Dto, key) == ReadNumber(dto, key)));
    }

    /// <summary>
    /// Removes the DTOs of that type matching the request's id fields and dates; nothing where no id field applies.
    /// </summary>
    public int Remove(MessageDescriptor type, IMessage request)
    {
        var filters = FiltersFor(request, type);
        if (filters.Count == 0)
            return 0;
        lock (_lock)
            return Items(type).RemoveAll(o => Matches(o.Dto, filters) && InPeriod(o.Dto, request));
    }

    /// <summary>Removes the DTOs of that type for which the predicate holds.</summary>
    public int Remove(MessageDescriptor type, Func<IMessage, bool> predicate)
    {
        lock (_lock)
            return Items(type).RemoveAll(o => predicate(o.Dto));
    }

    /// <summary>A new id of that type for a record stored later under it (a document reserved for an upload).</summary>
    public long ReserveId(MessageDescriptor type)
    {
        lock (_lock)
            return _reservedIds[type.FullName] = NextId(type, IdField(type)!);
    }

    private long NextId(MessageDescriptor type, FieldDescriptor idField) =>
        Math.Max(Items(type).Select(o => ReadNumber(o.Dto, idField) ?? 0).DefaultIfEmpty(0).Max(),
            _reservedIds.GetValueOrDefault(type.FullName)) + 1;

    /// <summary>The DTO's field that an "idX" field of a request or another DTO names (its own "idX", or "id" of XDto).</summary>
    public static FieldDescriptor? DtoField(MessageDescriptor type, string name)
    {
        if (Find(type, name) is { IsRepeated: false } same && IsWholeNumber(same))
            return same;
        var entity = type.Name.EndsWith("Dto") ? type.Name[..^3] : type.Name;
        return name.Equals("id" + entity, StringComparison.OrdinalIgnoreCase) ? Find(type, "id") : null;
    }

    /// <summary>The DTO's own "id" field, if it has one.</summary>
    public static FieldDescriptor? IdField(MessageDescriptor type) =>
        KeyFields(type) is [{ Name: var name } field] && name.Equals("id", StringComparison.OrdinalIgnoreCase) ? field : null;

    private List<Entry> Items(MessageDescriptor type)
    {
        if (!_items.TryGetValue(type.FullName, out var items))
            _items[type.FullName] = items = [];
        return items;
    }

    private static bool IsContextName(string name) =>
        (IsIdName(name) && !name.Equals("id", StringComparison.OrdinalIgnoreCase))
        || PeriodNames.Contains(name, StringComparer.OrdinalIgnoreCase);

    private static bool SameContext(IReadOnlyDictionary<string, long> a, IReadOnlyDictionary<string, long> b) =>
        a.Count == b.Count && a.All(o => b.TryGetValue(o.Key, out var value) && value == o.Value);

    /// <summary>A DTO kept without a context field the request names passes; one kept with another value does not.</summary>
    private static bool InContext(Entry entry, List<KeyValuePair<string, long>> context) =>
        context.All(o => !entry.Context.TryGetValue(o.Key, out var value) || value == o.Value);

    private static IReadOnlyList<FieldDescriptor> KeyFields(MessageDescriptor type)
    {
        var numeric = type.Fields.InDeclarationOrder().Where(o => !o.IsRepeated && IsIdName(o.Name) && IsWholeNumber(o)).ToList();
        var id = numeric.Where(o => o.Name.Equals("id", StringComparison.OrdinalIgnoreCase)).ToList();
        return id.Count > 0 ? id : numeric;
    }

    /// <summary>
    /// The request's non-zero id and period fields that the DTO has too: "idX" filters the DTO's "idX", or its "id"
    /// where the DTO is XDto; a repeated "idXs" filters the same way by any of its values. A non-empty text or
    /// non-zero choice (enum) field filters the DTO's field of the same name and kind (storeKey, targetType).
    /// </summary>
    private static List<(FieldDescriptor Field, HashSet<object> Values)> FiltersFor(IMessage? request, MessageDescriptor type)
    {
        var filters = new List<(FieldDescriptor, HashSet<object>)>();
        if (request is null)
            return filters;
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(o => !o.IsMap))
        {
            if (IsIdName(field.Name) || IsContextName(field.Name))
            {
                var values = field.IsRepeated
                    ? ReadNumbers(request, field).Cast<object>().ToHashSet()
                    : ReadNumber(request, field) is long value and not 0 ? [value] : [];
                var target = DtoField(type, field.IsRepeated ? Singular(field.Name) : field.Name);
                if (values.Count > 0 && target is not null)
                    filters.Add((target, values));
            }
            else if (field is { IsRepeated: false, FieldType: FieldType.String or FieldType.Enum }
                     && Find(type, field.Name) is { IsRepeated: false } same && same.FieldType == field.FieldType
                     && ValueOf(request, field) is { } value && value is not "" and not 0L)
                filters.Add((same, [value]));
        }

        return filters;
    }

    private static bool Matches(IMessage dto, List<(FieldDescriptor Field, HashSet<object> Values)> filters) =>
        filters.All(o => ValueOf(dto, o.Field) is { } value && o.Values.Contains(value));

    /// <summary>
    /// Whether the DTO's first time field (a planned shift's start) falls in the days of the request's period
    /// (fromDate to toDate or untilDate); true where the request has no such period or the DTO no such time.
    /// </summary>
    private static bool InPeriod(IMessage dto, IMessage? request) =>
        request is null || ReadTime(request, Find(request.Descriptor, "fromDate"))?.Date is not { } from
        || ReadPeriodEnd(request)?.Date is not { } to
        || ReadTime(dto, FirstTimeField(dto.Descriptor))?.Date is not { } date || date >= from && date <= to;

    /// <summary>A whole number (also a choice) as a long, a text as itself; null for other kinds or an unset wrapper.</summary>
    private static object? ValueOf(IMessage message, FieldDescriptor field) => field.FieldType switch
    {
        FieldType.String => field.Accessor.GetValue(message),
        FieldType.Enum => Convert.ToInt64(field.Accessor.GetValue(message)),
        _ => ReadNumber(message, field)
    };

    private static bool IsWholeNumber(FieldDescriptor field) => field.FieldType switch
    {
        FieldType.Int64 or FieldType.Int32 or FieldType.UInt64 or FieldType.UInt32 or FieldType.SInt64
            or FieldType.SInt32 or FieldType.Fixed64 or FieldType.Fixed32 or FieldType.SFixed64
            or FieldType.SFixed32 => true,
        FieldType.Message => field.MessageType.FullName is "google.protobuf.Int64Value" or "google.protobuf.Int32Value"
            or "google.protobuf.UInt64Value" or "google.protobuf.UInt32Value",
        _ => false
    };

    public static string Singular(string name) =>
        name.EndsWith("ies") ? name[..^3] + "y" : name.EndsWith('s') ? name[..^1] : name;
}
