namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Data type of a table field, which decides how a grid column formats, aligns and filters it.
/// Default means the type was not given.
/// </summary>
public enum FieldDataType
{
    Default,
    String,
    Int,
    Int64,
    Decimal,
    Boolean,
    Enum,
    Date,
    DateTime,
    DateTimeOffset,
    DateDayTime,
    TempDate,
    Time,
    TimeMs,
    Duration,
    TimeDuration,
    Minute,
    Month,
    Year
}
