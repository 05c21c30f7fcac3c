namespace Zenrinia.Commons.Collections;

/// <summary>
/// Item of a list or drop-down: a value of any type, the text shown for it, whether it is
/// active (checked), and an optional object it stands for (for example the entity behind an id).
/// </summary>
public class ValueLabelItem
{
    public ValueLabelItem()
    {
    }

    public ValueLabelItem(object value, string label)
    {
        Value = value;
        Label = label;
    }

    public ValueLabelItem(object value, string label, object? tag) : this(value, label)
    {
        Tag = tag;
    }

    public ValueLabelItem(object value, string label, bool active, object? tag = null) : this(value, label, tag)
    {
        Active = active;
    }

    public object Value { get; set; } = null!;

    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// A second line of text shown under the label.
    /// </summary>
    public string Description { get; set; } = string.Empty;

    public bool Active { get; set; }

    public object? Tag { get; set; }

    /// <summary>
    /// The value converted to a long; throws when it is not a number.
    /// </summary>
    public long ValueAsLong => Convert.ToInt64(Value);

    public T GetTag<T>()
    {
        return (T)Tag!;
    }

    public override string ToString()
    {
        return Label;
    }
}
