/*
 * Titled node of a structured log whose LogItems list holds nested messages and sections in order.
 */
namespace Gallerio.Zenrinia.Helpers.StructuredLog.LogItems
{
    public class LogSection : ILogItem
    {
        public List<ILogItem> LogItems { get; } = [];

        public LogSection(string title)
        {
            Title = title;
        }
    
        public string Title { get; init; }
    }
}
