/*
 * Keeps tab page metadata in two places: a dictionary keyed by TabComponentId for lookups, and a
 * list in insertion order for enumeration and for finding the previous tab. Add and Remove update
 * both structures together, so they hold the same items, and Count reads the dictionary.
 */
namespace Zenrinia.Spa.Views.Components.Layout.TabPages
{
    public class PageComponentsCollection
    {
        /// <summary>
        /// Key: Page ID, Value: Page component metadata
        /// </summary>
        private readonly Dictionary<string, TabComponentMetadata> _pageComponentsById = new Dictionary<string, TabComponentMetadata>();

        /// <summary>
        /// Page components sorted in the order that were added
        /// </summary>
        private readonly List<TabComponentMetadata> _sortedPageComponents = new List<TabComponentMetadata>();


        public IEnumerable<TabComponentMetadata> PageComponents
        {
            get { return _sortedPageComponents; }
        }

        public bool ContainsPageComponent(string id)
        {
            return _pageComponentsById.ContainsKey(id);
        }

        public int Count
        {
            get { return _pageComponentsById.Count; }
        }

        public void Add(TabComponentMetadata metadata)
        {
            // Dictionary.Add throws ArgumentException on a duplicate id before the list is
            // touched, so a failed add leaves the two structures in step. The key is the id at add
            // time, and changing TabComponentId afterwards does not rekey the entry.
            _pageComponentsById.Add(metadata.TabComponentId, metadata);
            _sortedPageComponents.Add(metadata);
        }

        public void Remove(string id)
        {
            // An unknown id is ignored instead of throwing.
            if (!_pageComponentsById.ContainsKey(id))
                return;

            var toRemove = _pageComponentsById[id];
            _pageComponentsById.Remove(id);
            _sortedPageComponents.Remove(toRemove);
        }

        public TabComponentMetadata GetBefore(string idComponent)
        {
            if (!_pageComponentsById.ContainsKey(idComponent))
                return null;

            if (_pageComponentsById.Count == 0)
                return null;

            var component = _pageComponentsById[idComponent];

            TabComponentMetadata previous = null;
            // Walks the list in insertion order and keeps the last item seen before the match. The
            // match uses Equals, which is reference equality because the class does not override
            // it. With A, B and C added, the id of C gives B, and the id of A gives null.
            foreach (var componentCurr in _sortedPageComponents)
            {
                if (componentCurr.Equals(component))
                    break;
                previous = componentCurr;
            }

            return previous;
        }
    }
}
