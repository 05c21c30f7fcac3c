namespace Zenrinia.Spa.Views.Components.Layout.TabPages;

/// <summary>
/// A component shown in a tab page that wants to know when its tab page changes while visible.
/// </summary>
public interface ITabPageComponent
{
    void ParentTabPageUpdated();
}
