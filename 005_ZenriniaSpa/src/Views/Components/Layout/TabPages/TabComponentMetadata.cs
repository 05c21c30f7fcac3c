/*
 * Describes one tab: its id, its title and the component type to render for it. A tab is closable
 * unless IsClosable is set to false after construction, because the constructor leaves it at true.
 */
namespace Zenrinia.Spa.Views.Components.Layout.TabPages
{
    public class TabComponentMetadata
    {
        public TabComponentMetadata(string tabComponentId, string title, Type componentType)
        {
            TabComponentId = tabComponentId;
            Title = title;
            ComponentType = componentType;
        }


        public string TabComponentId { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Indicates if the tab can be closed
        /// </summary>
        public bool IsClosable { get; set; } = true;

        public Type ComponentType { get; set; }
    }
}
