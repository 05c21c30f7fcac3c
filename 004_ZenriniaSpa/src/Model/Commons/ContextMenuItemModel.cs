/*
 * Describes one context menu entry, which can nest child entries in Items to form a submenu. A
 * separator is an entry with Separator set and every other property left at its initial value.
 */
namespace Zenrinia.Spa.Model.Commons;

public class ContextMenuItemModel
{
    public static ContextMenuItemModel CreateSeparator()
    {
        return new ContextMenuItemModel
        {
            Separator = true,
        };
    }

    public string Text { get; set; } = string.Empty;
    public string IconImage { get; set; } = string.Empty;
    public string Icon { get; set; } = string.Empty;
    public string IconClass { get; set; } = string.Empty;
    public int CommandType { get; set; }
    public object? Data { get; set; }
    public bool Separator { get; set; }
    public bool Disabled { get; set; }
    public List<ContextMenuItemModel> Items { get; set; } = new();
    public bool HasChildren => Items.Count > 0;
}
