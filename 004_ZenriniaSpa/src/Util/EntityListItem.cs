/*
 * Pairs a numeric identifier with a display label; both stay settable after construction.
 */
namespace Zenrinia.Spa.Util
{
    public class EntityListItem
    {
        public EntityListItem(long id, string label)
        {
            Id = id;
            Label = label;
        }

        public long Id { get; set; }
        public string Label { get; set; }
    }
}
