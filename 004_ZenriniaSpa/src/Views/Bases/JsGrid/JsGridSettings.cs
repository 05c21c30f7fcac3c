/*
 * Fixed identity of one grid: its id, the element id passed to grid creation, and the table
 * descriptor whose fields supply its columns. All three are set once in the constructor and are
 * read-only.
 */
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridSettings
{
    public JsGridSettings(string gridId, string idGridElement, ITableDescriptor tableDescriptor)
    {
        GridId = gridId;
        IdGridElement = idGridElement;
        TableDescriptor = tableDescriptor;
    }

    public string GridId { get; }

    public string IdGridElement { get; }

    public ITableDescriptor TableDescriptor { get; }
}
