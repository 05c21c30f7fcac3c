/*
 * Holds the state shared by a ribbon's headers, bodies and buttons: which tab is selected, which
 * tab headers are shown, and which button ids are disabled. Components query it while rendering
 * and change it through its mutating methods, most of which raise RibbonStateChanged so the owning
 * ribbon can render again. Button clicks pass through RaiseButtonClickedEvent to ButtonClicked
 * subscribers. Tab and button ids are plain strings matched exactly.
 */
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public class RibbonController
{
    /// <summary>
    /// An empty value means no tab is selected, since IsTabSelected compares by plain equality.
    /// </summary>
    private string _selectedTabId = string.Empty;
    /// <summary>
    /// Starts empty, so no tab header shows until ShowTab, ShowTabs or ConfigureTabVisibility adds
    /// its id.
    /// </summary>
    private readonly List<string> _visibleTabIds = new();
    private readonly List<string> _disabledTabButtonIds = new();

    public RibbonController(string defaultSelectedTabId = null)
    {
        // A null or whitespace default leaves no tab selected.
        if (!string.IsNullOrWhiteSpace(defaultSelectedTabId))
        {
            _selectedTabId = defaultSelectedTabId;
        }
        // Every new controller starts with these button ids disabled. EnableButtons,
        // ConfigureButtonsState or EnableAllButtons can enable them again.
        _disabledTabButtonIds.AddRange(new[]
        {
            "export-access-configuration",
            "print",
            "pay-formats",
            "graphic-settings",
            "api-applications",
            "domain"
        });
    }

    private void RaiseStateChangedEvent() => RibbonStateChanged?.Invoke(this, new EventArgs());

    public void SelectTab(string tabId)
    {
        // Null is ignored, but reselecting the current tab still raises the change event.
        if (tabId == null)
            return;

        _selectedTabId = tabId;

        RaiseStateChangedEvent();
    }

    public void RaiseButtonClickedEvent(string buttonId)
    {
        ButtonClicked?.Invoke(this, buttonId);
    }

    public bool IsTabSelected(string tabId)
    {
        return _selectedTabId == tabId;
    }

    public bool IsButtonDisabled(string buttonId)
    {
        // A null id counts as enabled.
        if (buttonId == null)
            return false;

        return _disabledTabButtonIds.Contains(buttonId);
    }

    public bool IsTabVisible(string tabId)
    {
        return _visibleTabIds.Contains(tabId);
    }

    public event EventHandler? RibbonStateChanged;
    public event EventHandler<string>? ButtonClicked;

    /// <summary>
    /// Raises the change event only if at least one id was removed. For example, hiding "a" and "b"
    /// when only "b" is visible removes "b" and raises once.
    /// </summary>
    public void HideTabs(params string[] tabIds)
    {
        var hasAnyChanged = false;

        foreach (var v in tabIds)
        {
            if (!_visibleTabIds.Contains(v))
                continue;

            _visibleTabIds.Remove(v);
            hasAnyChanged = true;
        }

        if (hasAnyChanged)
            RaiseStateChangedEvent();
    }

    /// <summary>
    /// Ids already visible are skipped, and an id repeated in the arguments is added once, because
    /// Contains is checked on each pass. The event fires at most once.
    /// </summary>
    public void ShowTabs(params string[] tabIds)
    {
        var hasAnyChanged = false;

        foreach (var v in tabIds)
        {
            if (_visibleTabIds.Contains(v))
                continue;

            _visibleTabIds.Add(v);
            hasAnyChanged = true;
        }

        if (hasAnyChanged)
            RaiseStateChangedEvent();
    }

    public void ShowTab(string tabId)
    {
        if(_visibleTabIds.Contains(tabId))
            return;

        _visibleTabIds.Add(tabId);
        
        RaiseStateChangedEvent();
    }

    /// <summary>
    /// Ids not in the dictionary keep their state. Unlike HideTabs and ShowTabs, the event fires
    /// even when nothing changed or the dictionary is empty.
    /// </summary>
    public void ConfigureTabVisibility(Dictionary<string, bool> tabIdsWithVisibleState)
    {
        foreach (var (key, value) in tabIdsWithVisibleState)
        {
            switch (value)
            {
                case true when !_visibleTabIds.Contains(key):
                    _visibleTabIds.Add(key);
                    break;
                    
                case false when _visibleTabIds.Contains(key):
                    _visibleTabIds.Remove(key);
                    break;
            }
        }

        RaiseStateChangedEvent();
    }

    /// <summary>
    /// An id that is already disabled is not added twice, and the event fires whether or not
    /// anything changed.
    /// </summary>
    public void DisableButtons(params string[] buttonIds)
    {
        foreach (var id in buttonIds)
        {
            if(!_disabledTabButtonIds.Contains(id))
                _disabledTabButtonIds.Add(id);
        }

        RaiseStateChangedEvent();
    }

    public void EnableButtons(params string[] buttonIds)
    {
        foreach (var id in buttonIds)
        {
            // Ids that are not disabled are ignored; the list never holds duplicates, so one
            // Remove per id is enough.
            _disabledTabButtonIds.Remove(id);
        }

        RaiseStateChangedEvent();
    }

    public void ConfigureButtonsState(Dictionary<string, bool> buttonIdsWithEnabledState)
    {
        foreach (var (key, value) in buttonIdsWithEnabledState)
        {
            switch (value)
            {
                // The value means enabled, so true removes the id from the disabled list and false
                // adds it once.
                case true:
                    _disabledTabButtonIds.Remove(key);
                    break;
                    
                case false when !_disabledTabButtonIds.Contains(key):
                    _disabledTabButtonIds.Add(key);
                    break;
            }
        }

        RaiseStateChangedEvent();
    }

    public void EnableAllButtons()
    {
        _disabledTabButtonIds.Clear();
        RaiseStateChangedEvent();
    }
}
