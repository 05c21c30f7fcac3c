namespace Zenrinia.Commons.Collections;

/// <summary>
/// Item with an int value, usually an enum value, and the text shown for it.
/// </summary>
public class IntValueLabel : TypedValueLabelItem<int>
{
    public IntValueLabel()
    {
    }

    public IntValueLabel(int value, string label, object? tag = null) : base(value, label, tag)
    {
    }
}
