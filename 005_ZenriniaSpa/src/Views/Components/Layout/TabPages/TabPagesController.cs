
namespace Zenrinia.Spa.Views.Components.Layout.TabPages;

/// <summary>
///     Handles reference to loaded page components
///     and sets the active page component when the user attempts to navigate.
/// </summary>
public class TabPagesController
{
    /// <summary>
    ///     List of loaded page components.
    /// </summary>
    private readonly PageComponentsCollection _loadedPageComponents = new();

    /// <summary>
    ///     Component id of the page component that is currently active.
    /// </summary>
    private string _currentPageComponentId = string.Empty;

    /// <summary>
    ///     Default constructor.
    /// </summary>
    /// <param name="defaultSelectedTabPageId">Tab component id to select as default</param>
    public TabPagesController(string? defaultSelectedTabPageId = null)
    {
        // Select default page if specified
        if (!string.IsNullOrWhiteSpace(defaultSelectedTabPageId)) _currentPageComponentId = defaultSelectedTabPageId;
    }

    /// <summary>
    /// TabPageId is null for ClosedAll and set for Activated and TabClosed.
    /// </summary>
    public event EventHandler<TabPagesStateChangedArgs>? TabPagesStateChanged;

    /// <summary>
    ///     Event will be called BEFORE the tab with defined ID is closed
    /// </summary>
    public event EventHandler<string>? TabPageClosing;

    /// <summary>
    ///     Event will be called AFTER the tab with defined ID is closed
    /// </summary>
    public event EventHandler<string>? TabPageClosed;

    /// <summary>
    ///     All loaded pages.
    /// </summary>
    public IEnumerable<TabComponentMetadata> Pages => _loadedPageComponents.PageComponents;

    /// <summary>
    ///     Closes all tabs that are marked as closable.
    /// </summary>
    public void CloseAll()
    {
        // Iterate over a copy because CloseTabPage removes entries from the collection while the
        // loop runs.
        foreach (TabComponentMetadata pageComponentMetadata in Pages.ToArray())
            if (pageComponentMetadata.IsClosable)
                CloseTabPage(pageComponentMetadata.TabComponentId);

        // Raised once even if no tab was closable. Each closed tab has already raised its own
        // TabClosed change.
        RaiseStateChangedEvent(TabPagesChangeType.ClosedAll);
    }

    /// <summary>
    ///     Request creation of a specified page component.
    ///     The component is only created if it's not already loaded.
    /// </summary>
    /// <param name="metadata">Tab component metadata</param>
    public void CreateOrShowTabComponent(TabComponentMetadata metadata)
    {
        // Check if tab is already displayed
        if (_currentPageComponentId == metadata.TabComponentId) return;

        // Check if tab is already loaded
        if (_loadedPageComponents.ContainsPageComponent(metadata.TabComponentId))
        {
            _currentPageComponentId = metadata.TabComponentId;
        }
        else
        {
            // Only unknown ids are added, so re-showing a loaded tab never duplicates it.
            _loadedPageComponents.Add(metadata);
            _currentPageComponentId = metadata.TabComponentId;
        }

        // Reached only when the active tab changes, because re-showing the current tab returns
        // early above.
        RaiseStateChangedEvent(TabPagesChangeType.Activated, metadata.TabComponentId);
    }

    /// <summary>
    ///     Checks if the defined tab page is the currently selected one.
    /// </summary>
    /// <param name="tabPageId">Tab page ID</param>
    public bool IsTabPageSelected(string tabPageId)
    {
        return _currentPageComponentId == tabPageId;
    }

    /// <summary>
    ///     Checks if a defined tab page is loaded
    /// </summary>
    /// <param name="tabPageId">Tab page ID</param>
    public bool IsTabPageLoaded(string? tabPageId)
    {
        if (tabPageId == null) return false;

        return _loadedPageComponents.ContainsPageComponent(tabPageId);
    }

    /// <summary>
    ///     Selects the tab that is linked to the given tab page ID.
    /// </summary>
    /// <param name="tabId">Identifier of the tab to select</param>
    public void SelectTabPage(string? tabId)
    {
        if (tabId == null) return;

        // The id is not checked against loaded pages, and Activated is raised even when this tab
        // is already current.
        _currentPageComponentId = tabId;
        RaiseStateChangedEvent(TabPagesChangeType.Activated, tabId);
    }

    /// <summary>
    ///     Closes a tab and removes it from loaded pages.
    /// </summary>
    /// <param name="tabPageId">Tab page ID</param>
    public void CloseTabPage(string? tabPageId)
    {
        // A null id is ignored and raises no events.
        if (tabPageId == null) return;

        // Only process closing logic if tab with that id is actually loaded
        if (!_loadedPageComponents.ContainsPageComponent(tabPageId)) return;

        // Raise event about imminent tab closing
        TabPageClosing?.Invoke(this, tabPageId);

        // Read the neighbour before Remove, while the id is still in the collection. If the closed
        // tab was active and there is no earlier tab, the active id becomes empty.
        TabComponentMetadata? before = _loadedPageComponents.GetBefore(tabPageId);

        _loadedPageComponents.Remove(tabPageId);

        // Set active page to be the previous one when the closed tab was active
        if (_currentPageComponentId == tabPageId)
            _currentPageComponentId = before != null ? before.TabComponentId : string.Empty;

        // Raise event about completion of tab closing
        TabPageClosed?.Invoke(this, tabPageId);

        // Handlers see this order: TabPageClosing while the tab is still loaded, then removal and
        // reselection, then TabPageClosed, then this state change.
        RaiseStateChangedEvent(TabPagesChangeType.TabClosed, tabPageId);
    }

    private void RaiseStateChangedEvent(TabPagesChangeType changeType, string? tabPageId = null)
    {
        TabPagesStateChanged?.Invoke(this, new TabPagesStateChangedArgs(changeType, tabPageId));
    }
}

public class TabPagesStateChangedArgs : EventArgs
{
    public TabPagesStateChangedArgs(TabPagesChangeType changeType, string? tabPageId = null)
    {
        ChangeType = changeType;
        TabPageId = tabPageId;
    }

    public TabPagesChangeType ChangeType { get; init; }
    public string? TabPageId { get; init; }
}
