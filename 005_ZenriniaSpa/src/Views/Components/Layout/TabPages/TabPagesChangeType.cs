namespace Zenrinia.Spa.Views.Components.Layout.TabPages;

/// <summary>
/// What changed in the tab pages: a page was activated, one was closed, or all were closed.
/// </summary>
public enum TabPagesChangeType
{
    Activated,

    TabClosed,

    ClosedAll
}
