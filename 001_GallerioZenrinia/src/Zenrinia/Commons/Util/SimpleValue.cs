using Zenrinia.Commons.Helpers;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// A value kept as culture-independent text, as stored in the dictionaries of
    /// <see cref="UtilSimpleSerializer"/>.
    /// </summary>
    public class SimpleValue
    {
        public SimpleValue(object? value)
        {
            Text = value as string ?? FormatHelper.GetInvariantString(value);
        }

        /// <summary>
        /// The stored text.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// A value holding the items as a sequence.
        /// </summary>
        public static SimpleValue FromStringList(IEnumerable<string> values)
        {
            return new SimpleValue(UtilSimpleSerializer.ValuesToSequence2(values) ?? string.Empty);
        }

        public string AsString()
        {
            return Text;
        }

        public int AsInt()
        {
            return FormatHelper.IntFromInvariantString(Text);
        }

        /// <summary>
        /// The items of a value made by FromStringList; empty items are kept unless
        /// removeEmptyEntries is set.
        /// </summary>
        public List<string> AsStringList(bool removeEmptyEntries)
        {
            return UtilSimpleSerializer.ValuesFromSequence2(Text, s => s, removeEmptyEntries);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
