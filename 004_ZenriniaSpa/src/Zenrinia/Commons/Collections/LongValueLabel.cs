namespace Zenrinia.Commons.Collections;

/// <summary>
/// Item with a long value, usually an entity id, and the text shown for it. A null value stands
/// for no choice.
/// </summary>
public class LongValueLabel : TypedValueLabelItem<long?>
{
    public LongValueLabel()
    {
    }

    public LongValueLabel(long? value, string label, object? tag = null) : base(value, label, tag)
    {
    }
}
