namespace Zenrinia.Commons.Collections;

/// <summary>
/// Item of a list or drop-down with a value of type <typeparamref name="T"/> (for example an enum
/// value and its translation), and an optional object it stands for.
/// </summary>
public class TypedValueLabelItem<T>
{
    public TypedValueLabelItem()
    {
    }

    public TypedValueLabelItem(T value, string label, object? tag = null)
    {
        Value = value;
        Label = label;
        Tag = tag;
    }

    public T Value { get; set; } = default!;

    public string Label { get; set; } = string.Empty;

    public object? Tag { get; set; }

    public int SortIndex { get; set; }

    public TTag GetTag<TTag>()
    {
        return (TTag)Tag!;
    }

    public override string ToString()
    {
        return Label;
    }
}
