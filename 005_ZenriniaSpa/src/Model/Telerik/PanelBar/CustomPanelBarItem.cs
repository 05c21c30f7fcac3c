/*
 * Describes one panel bar entry as a flat record. Items can be tied together through Id and the
 * nullable ParentId, and the text, icon and URL strings start empty rather than null.
 */
namespace Zenrinia.Spa.Model.Telerik.PanelBar;

public class CustomPanelBarItem
{
    public int Id { get; set; }

    public int? ParentId { get; set; }

    public bool Disabled { get; set; }

    public bool HasChildren { get; set; }

    public string Text { get; set; } = string.Empty;

    public string Icon { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;
}
