// Stand-in for the Zenrinia back-end server (not part of this code): keeps the DTOs in memory, by message name,
// loaded at start from seed.json.

using System.Text.Json;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using static ZenriniaServer.MessageFields;

namespace ZenriniaServer;

/// <summary>
/// The stored DTOs. A DTO type is keyed by its "id" field, or where it has none by its "idSomething" fields (one
/// stored per company, say); a type with neither is not stored.
/// </summary>
public sealed class DataStore
{
    /// <summary>The seed file's entry that is not a DTO: user id to password.</summary>
    public const string PasswordsKey = "UserPasswords";

    private readonly object _lock = new();
    private readonly Dictionary<string, List<IMessage>> _items = new(StringComparer.Ordinal);
    private readonly Dictionary<long, string> _passwords = new();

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

    public static bool IsStorable(MessageDescriptor type) => KeyFields(type).Count > 0;

    /// <summary>Copies of the stored DTOs of that type that match the request's id fields.</summary>
    public IReadOnlyList<IMessage> Query(MessageDescriptor type, IMessage? request)
    {
        var filters = FiltersFor(request, type);
        lock (_lock)
            return Items(type).Where(o => Matches(o, filters)).Select(Clone).ToList();
    }

    /// <summary>
    /// Stores a copy of the DTO (with a new id when its id is 0, except from the seed, whose ids are kept: the employees
    /// tree's root has id 0) in place of the one with its key.
    /// </summary>
    public IMessage Store(IMessage dto, bool keepId = false)
    {
        var stored = Clone(dto);
        var keys = KeyFields(stored.Descriptor);
        lock (_lock)
        {
            var items = Items(stored.Descriptor);
            if (!keepId && keys is [{ Name: var name } idField] && name.Equals("id", StringComparison.OrdinalIgnoreCase)
                && ReadNumber(stored, idField) == 0)
                Write(stored, name, items.Select(o => ReadNumber(o, idField) ?? 0).DefaultIfEmpty(0).Max() + 1);
            var index = items.FindIndex(o => keys.All(key => ReadNumber(o, key) == ReadNumber(stored, key)));
            if (index >= 0)
                items[index] = stored;
            else
                items.Add(stored);
        }

        return Clone(stored);
    }

    /// <summary>Removes the DTOs of that type with that DTO's key.</summary>
    public int Remove(IMessage dto)
    {
        var keys = KeyFields(dto.Descriptor);
        lock (_lock)
            return Items(dto.Descriptor).RemoveAll(o => keys.All(key => ReadNumber(o, key) == ReadNumber(dto, key)));
    }

    /// <summary>Removes the DTOs of that type matching the request's id fields; nothing where no id field applies.</summary>
    public int Remove(MessageDescriptor type, IMessage request)
    {
        var filters = FiltersFor(request, type);
        if (filters.Count == 0)
            return 0;
        lock (_lock)
            return Items(type).RemoveAll(o => Matches(o, filters));
    }

    private List<IMessage> Items(MessageDescriptor type)
    {
        if (!_items.TryGetValue(type.FullName, out var items))
            _items[type.FullName] = items = [];
        return items;
    }

    private static IReadOnlyList<FieldDescriptor> KeyFields(MessageDescriptor type)
    {
        var numeric = type.Fields.InDeclarationOrder().Where(o => !o.IsRepeated && IsIdName(o.Name) && IsWholeNumber(o)).ToList();
        var id = numeric.Where(o => o.Name.Equals("id", StringComparison.OrdinalIgnoreCase)).ToList();
        return id.Count > 0 ? id : numeric;
    }

    /// <summary>
    /// The request's non-zero id fields that the DTO has too: "idX" filters the DTO's "idX", or its "id" where the
    /// DTO is XDto; a repeated "idXs" filters the same way by any of its values.
    /// </summary>
    private static List<(FieldDescriptor Field, HashSet<long> Values)> FiltersFor(IMessage? request, MessageDescriptor type)
    {
        var filters = new List<(FieldDescriptor, HashSet<long>)>();
        if (request is null)
            return filters;
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(o => IsIdName(o.Name)))
        {
            var values = field.IsRepeated
                ? ReadNumbers(request, field).ToHashSet()
                : ReadNumber(request, field) is long value and not 0 ? [value] : [];
            var target = DtoField(type, field.IsRepeated ? Singular(field.Name) : field.Name);
            if (values.Count > 0 && target is not null)
                filters.Add((target, values));
        }

        return filters;
    }

    private static FieldDescriptor? DtoField(MessageDescriptor type, string name)
    {
        if (Find(type, name) is { IsRepeated: false } same && IsWholeNumber(same))
            return same;
        var entity = type.Name.EndsWith("Dto") ? type.Name[..^3] : type.Name;
        return name.Equals("id" + entity, StringComparison.OrdinalIgnoreCase) ? Find(type, "id") : null;
    }

    private static bool Matches(IMessage dto, List<(FieldDescriptor Field, HashSet<long> Values)> filters) =>
        filters.All(o => ReadNumber(dto, o.Field) is long value && o.Values.Contains(value));

    private static bool IsWholeNumber(FieldDescriptor field) => field.FieldType switch
    {
        FieldType.Int64 or FieldType.Int32 or FieldType.UInt64 or FieldType.UInt32 or FieldType.SInt64
            or FieldType.SInt32 or FieldType.Fixed64 or FieldType.Fixed32 or FieldType.SFixed64
            or FieldType.SFixed32 => true,
        FieldType.Message => field.MessageType.FullName is "google.protobuf.Int64Value" or "google.protobuf.Int32Value"
            or "google.protobuf.UInt64Value" or "google.protobuf.UInt32Value",
        _ => false
    };

    private static string Singular(string name) =>
        name.EndsWith("ies") ? name[..^3] + "y" : name.EndsWith('s') ? name[..^1] : name;
}
