// Stand-in for the Zenrinia back-end server (not part of this code): reads and writes message fields by name through
// the protobuf descriptors, since the server knows no message type at compile time.

using System.Collections;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace ZenriniaServer;

public static class MessageFields
{
    /// <summary>A new, empty message of that type, or null where the type has no generated class.</summary>
    public static IMessage? Create(MessageDescriptor descriptor) => descriptor.Parser?.ParseFrom(ByteString.Empty);

    public static IMessage Clone(IMessage message) => message.Descriptor.Parser.ParseFrom(message.ToByteString());

    public static FieldDescriptor? Find(MessageDescriptor descriptor, string name) =>
        descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>True for google.protobuf types (Timestamp, wrappers, Empty...), which hold no stored data.</summary>
    public static bool IsWellKnown(MessageDescriptor descriptor) => descriptor.File.Package == "google.protobuf";

    /// <summary>The fields holding other (not well-known) messages, each with whether it is repeated.</summary>
    public static IEnumerable<FieldDescriptor> MessageFieldsOf(MessageDescriptor descriptor) =>
        descriptor.Fields.InDeclarationOrder().Where(o =>
            o.FieldType == FieldType.Message && !o.IsMap && !IsWellKnown(o.MessageType));

    /// <summary>
    /// True for "id" and "idSomething" fields (and "ids"), the fields the server keys and filters by.
    /// </summary>
    public static bool IsIdName(string name) =>
        name.Equals("id", StringComparison.OrdinalIgnoreCase) || name.Equals("ids", StringComparison.OrdinalIgnoreCase)
        || (name.Length > 2 && name.StartsWith("id", StringComparison.OrdinalIgnoreCase) && char.IsUpper(name[2]));

    /// <summary>The whole-number value of a scalar or wrapper field, null when it is not one or is unset.</summary>
    public static long? ReadNumber(IMessage message, FieldDescriptor field)
    {
        if (field.IsRepeated || field.IsMap)
            return null;
        return field.Accessor.GetValue(message) switch
        {
            long value => value,
            int value => value,
            uint value => value,
            ulong value => (long)value,
            _ => null
        };
    }

    /// <summary>The values of a repeated whole-number field.</summary>
    public static IEnumerable<long> ReadNumbers(IMessage message, FieldDescriptor field)
    {
        if (!field.IsRepeated || field.IsMap || field.FieldType == FieldType.Message)
            return [];
        return ((IEnumerable)field.Accessor.GetValue(message)).Cast<object>().Select(Convert.ToInt64);
    }

    public static string? ReadString(IMessage message, string name) =>
        Find(message.Descriptor, name) is { FieldType: FieldType.String, IsRepeated: false } field
            ? (string)field.Accessor.GetValue(message)
            : null;

    public static DateTime? ReadTime(IMessage message, FieldDescriptor? field) =>
        field is not null && field.Accessor.GetValue(message) is Timestamp time ? time.ToDateTime() : null;

    /// <summary>The end of the message's period: its toDate, or untilDate.</summary>
    public static DateTime? ReadPeriodEnd(IMessage message) =>
        ReadTime(message, Find(message.Descriptor, "toDate") ?? Find(message.Descriptor, "untilDate"));

    /// <summary>
    /// The message's first single time field that dates it (a planned shift's start, an employee request's day), if
    /// any: not one of when it was created or approved.
    /// </summary>
    public static FieldDescriptor? FirstTimeField(MessageDescriptor descriptor) =>
        descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => o is { FieldType: FieldType.Message, IsRepeated: false }
            && o.MessageType.FullName == Timestamp.Descriptor.FullName
            && !o.Name.Contains("created", StringComparison.OrdinalIgnoreCase) && !o.Name.Contains("approval", StringComparison.OrdinalIgnoreCase));

    public static long ReadId(IMessage message, string name) =>
        Find(message.Descriptor, name) is { } field ? ReadNumber(message, field) ?? 0 : 0;

    public static bool ReadBool(IMessage message, string name) =>
        Find(message.Descriptor, name) is { FieldType: FieldType.Bool, IsRepeated: false } field
        && (bool)field.Accessor.GetValue(message);

    /// <summary>Sets a field by name where the message has it, converting whole numbers and times to its type.</summary>
    public static void Write(IMessage message, string name, object value)
    {
        var field = Find(message.Descriptor, name);
        if (field is null || field.IsRepeated)
            return;
        object converted = (field.FieldType, value) switch
        {
            (FieldType.Message, DateTime time) when field.MessageType.FullName == Timestamp.Descriptor.FullName =>
                Timestamp.FromDateTime(DateTime.SpecifyKind(time, DateTimeKind.Utc)),
            (FieldType.Int64 or FieldType.SInt64 or FieldType.SFixed64, _) => Convert.ToInt64(value),
            (FieldType.Int32 or FieldType.SInt32 or FieldType.SFixed32, _) => Convert.ToInt32(value),
            (FieldType.UInt64 or FieldType.Fixed64, _) => Convert.ToUInt64(value),
            (FieldType.UInt32 or FieldType.Fixed32, _) => Convert.ToUInt32(value),
            (FieldType.Message, long number) when field.MessageType.FullName == Int64Value.Descriptor.FullName => (long?)number,
            _ => value
        };
        field.Accessor.SetValue(message, converted);
    }

    /// <summary>Sets a message field, adding to it when it is repeated.</summary>
    public static void WriteMessages(IMessage message, FieldDescriptor field, IEnumerable<IMessage> values)
    {
        if (field.IsRepeated)
        {
            var list = (IList)field.Accessor.GetValue(message);
            foreach (var value in values)
                list.Add(value);
        }
        else if (values.FirstOrDefault() is { } value)
            field.Accessor.SetValue(message, value);
    }
}
