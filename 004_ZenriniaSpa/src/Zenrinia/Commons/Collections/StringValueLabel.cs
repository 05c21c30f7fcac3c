namespace Zenrinia.Commons.Collections;

/// <summary>
/// Item with a string value and the text shown for it.
/// </summary>
public class StringValueLabel : TypedValueLabelItem<string>
{
    public StringValueLabel()
    {
    }

    public StringValueLabel(string value, string label, object? tag = null) : base(value, label, tag)
    {
    }
}
