/*
 * Lets the user pick a working company from a filterable list and records the choice in user state
 * and local storage. Show loads company group names into a cache, clears the filter and rebuilds
 * the visible list. If exactly one company qualifies, Show selects it at once and never shows the
 * dialog; otherwise it makes the dialog visible. Each rebuild preselects a company and raises a
 * flag so OnAfterRender scrolls to that company and focuses the filter box once the markup exists.
 * The Select button saves the choice, refreshes the Sentry scope, hides the dialog and raises
 * OnClosedCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.LocalStorage;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Dialog;
using Zenrinia.Spa.Views.Components.Controls;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySelection;

/// <summary>
/// All markup comes from BuildRenderTree, which emits nothing while IsVisible is false.
/// </summary>
public class CompanySelectionDialog : ComponentBase
{
    /// <summary>
    /// Set when a list rebuild picks an item and cleared in OnAfterRender, so the scroll runs once
    /// per rebuild rather than on every render.
    /// </summary>
    private bool _scrollToSelectedItemOnNextRender;
    private bool _defaultFocusSet;

    /// <summary>
    /// Group id to name lookup for the list subtitles, replaced on each Show; ToDictionary throws
    /// if two groups share an id.
    /// </summary>
    private Dictionary<long, string> _companiesGroupsNames = new();

    [Inject]
    private IAppCommonsService CommonService { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private CompaniesGroupsSharedStateService CompaniesGroupsState { get; set; } = null!;

    [Inject]
    private CompaniesSharedStateService CompaniesState { get; set; } = null!;

    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    private UserAssignedCompanySharedStateService UserAssignedCompanyState { get; set; } = null!;

    [Inject]
    private IMainLocalStorageService MainLocalStorage { get; set; } = null!;

    [Inject]
    private Services.Application.Sentry.ISentrySupportService SentrySupport {get;set;}  = default!;

    [Parameter]
    public EventCallback OnClosedCallback { get; set; }

    /// <summary>
    /// A plain property rather than a parameter: Show sets it, and a completed selection clears it.
    /// </summary>
    public bool IsVisible { get; set; }

    private string FilterText { get; set; } = string.Empty;

    private IEnumerable<Company2> VisibleCompanies { get; set; } = Array.Empty<Company2>();

    private Company2? SelectedCompanyItem { get; set; }

    /// <summary>
    /// Scrolling and focusing happen here because both need the rendered elements to exist in the
    /// DOM.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (_defaultFocusSet)
        {
            _defaultFocusSet = true;
            FocusFilterTextBox();
        }

        if (_scrollToSelectedItemOnNextRender)
        {
            _scrollToSelectedItemOnNextRender = false;

            ScrollToSelectedItem();
            FocusFilterTextBox();
        }
    }

    /// <summary>
    /// Every keystroke rebuilds the list, and each rebuild also resets and re-picks the selected
    /// company.
    /// </summary>
    private async Task HandleFilterTextChanged(string value)
    {
        FilterText = value;
        await UpdateVisibleCompaniesAsync();
    }

    private async Task HandleClearFilterButtonClicked()
    {
        FilterText = string.Empty;
        FocusFilterTextBox();
        await UpdateVisibleCompaniesAsync();
    }

    /// <summary>
    /// Does nothing when no company is selected; the dialog stays open.
    /// </summary>
    private async Task HandleSelectCompanyClick()
    {
        if (SelectedCompanyItem == null)
            return;

        // SingleOrDefault yields null when the user has no assignment record for the company, and
        // throws when there is more than one.
        var selectedCompanyAssignedCategories = (await UserAssignedCompanyState
            .GetForUserAndCompanyAsync(CommonService.AppContext.IdUser, SelectedCompanyItem.Id))
            .SingleOrDefault();

        // A missing assignment record becomes empty category and employee lists rather than null.
        var assignedCategories = selectedCompanyAssignedCategories?.GetAssignedCategories()
            ?? new List<long>();

        var assignedEmployees = selectedCompanyAssignedCategories?.GetAssignedEmployees()
            ?? new List<long>();

        await LoggedInUserState.SetSelectedCompanyAsync(SelectedCompanyItem.Id, SelectedCompanyItem.IdCompaniesGroup, assignedCategories, assignedEmployees);
        // Storing the id lets the next list rebuild preselect this company.
        await MainLocalStorage.SetLastLoggedInCompanyIdAsync(SelectedCompanyItem.Id);

        // A Sentry scope failure is swallowed so the selection still completes and the dialog
        // closes.
        try
        {
            SentrySupport.UpdateScope();
        }
        catch
        {
            // Continue even if update fails
        }

        _defaultFocusSet = false;
        IsVisible = false;

        await OnClosedCallback.InvokeAsync();
        StateHasChanged();
    }

    /// <summary>
    /// Returns an empty subtitle for a group id that is not in the cache loaded by Show.
    /// </summary>
    private string GetCompaniesGroupName(long idCompaniesGroup)
    {
        if (_companiesGroupsNames.TryGetValue(idCompaniesGroup, out var name))
            return name;

        return string.Empty;
    }

    private void FocusFilterTextBox()
    {
        // The selector is built from the same IdProvider id that BuildDialogContent gives the
        // filter text box.
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("filter-text")}", false);
    }

    private void ScrollToSelectedItem()
    {
        // Uses the id pattern written by the item template; for example, company Id 42 becomes
        // "#company-42".
        if (SelectedCompanyItem != null)
            CommonsJs.ScrollToElement($"#company-{SelectedCompanyItem.Id}");
    }

    private async Task UpdateVisibleCompaniesAsync()
    {
        // Clearing first means a company removed by the new filter can never stay selected.
        SelectedCompanyItem = null;

        // Filters apply in order: closed companies are dropped, then names are matched as a
        // case-insensitive substring (a blank or whitespace filter matches all), then only Active
        // companies are kept, sorted by Name.
        var selectableItems = await CompaniesState.GetEntitiesAsync();

        // It is not possible to select a closed company
        selectableItems = selectableItems.Where(o => o.Closed == false).ToList();

        // Filter items by user search text
        if (!string.IsNullOrWhiteSpace(FilterText))
            selectableItems = selectableItems.Where(o => o.Name.Contains(FilterText, StringComparison.InvariantCultureIgnoreCase)).ToArray();

        // Keep only validated companies and sort visible items
        selectableItems = selectableItems.Where(o => o.State == CompanyState.Active)
            .OrderBy(o => o.Name).ToArray();

        // With an empty result the selection stays null and no scroll is requested.
        VisibleCompanies = selectableItems;

        // Select item, taking into account the last selected company
        if (selectableItems.Any())
        {
            // Example: a stored id of 7 with visible ids 3, 7 and 9 selects 7; a stored id not in
            // the list falls back to the first company by name.
            var idCompanyToSelect = await MainLocalStorage.GetLastLoggedInCompanyIdAsync();
            SelectedCompanyItem = selectableItems.Where(o => o.Id == idCompanyToSelect).FirstOrDefault()
                ?? selectableItems[0];

            _scrollToSelectedItemOnNextRender = true;
        }
    }

    /// <summary>
    /// Show the dialog.
    /// </summary>
    public async void Show()
    {
        // Load cache
        var companiesGroups = await CompaniesGroupsState.GetEntitiesAsync();
        // The group name cache is reloaded before the list is rebuilt, so item subtitles render
        // with current names.
        _companiesGroupsNames = companiesGroups.ToDictionary(o => o.Id, o => o.Name);

        FilterText = string.Empty;
        await UpdateVisibleCompaniesAsync();

        // With a single candidate the selection handler runs directly, so the dialog is never
        // shown and OnClosedCallback fires anyway.
        if (VisibleCompanies.Count() == 1)
        {
            SelectedCompanyItem = VisibleCompanies.First();
            await HandleSelectCompanyClick();
        }
        else
        {
            IsVisible = true;
        }

        // Needed because Show is called from outside the component's own event handling.
        StateHasChanged();
    }

    /// <summary>
    /// Sequence numbers are fixed constants for each call site, which lets the renderer diff
    /// successive renders; the body is supplied as the BuildDialogContent fragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
            return;

        builder.OpenComponent<AsDialogBase>(0);
        builder.AddAttribute(1, "Width", "450px");
        builder.AddAttribute(2, "Height", "500px");
        builder.AddAttribute(3, "CssClass", "company-selection-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "DialogTitle", (RenderFragment)(title => title.AddContent(6, AppStrings.CompanySelectionDialog_Title)));
        builder.AddAttribute(7, "DialogContent", (RenderFragment)BuildDialogContent);
        builder.CloseComponent();
    }

    private void BuildDialogContent(RenderTreeBuilder builder)
    {
        // Filter
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "company-selection-dialog__filter");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "company-selection-dialog__filter-text");
        builder.OpenComponent<AsTextBox>(12);
        // This id must match the selector used by FocusFilterTextBox.
        builder.AddAttribute(13, "Id", IdProvider.GetId("filter-text"));
        builder.AddAttribute(14, "PlaceHolder", AppStrings.Commons_TypeToFilter);
        builder.AddAttribute(15, "Value", FilterText);
        // Filter changes go through HandleFilterTextChanged, which rebuilds the list.
        builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleFilterTextChanged));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "company-selection-dialog__filter-clear-button");
        builder.OpenComponent<AsButton>(20);
        builder.AddAttribute(21, "CssClass", "color-error");
        builder.AddAttribute(22, "IconClass", "fa fa-times");
        // The clear button resets the filter, focuses the text box and rebuilds the list.
        builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClearFilterButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        // Companies list
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "company-selection-dialog__companies-list");
        builder.OpenComponent<SelectableList<Company2>>(27);
        builder.AddAttribute(28, "Items", VisibleCompanies);
        builder.AddAttribute(29, "SelectedItem", SelectedCompanyItem);
        // Clicking an item only records it as selected; nothing is saved until the Select button
        // runs HandleSelectCompanyClick.
        builder.AddAttribute(30, "SelectedItemChanged", EventCallback.Factory.Create<Company2>(this, value => { SelectedCompanyItem = value; }));
        builder.AddAttribute(31, "ItemTemplate", (RenderFragment<Company2>)(company => item =>
        {
            item.OpenElement(32, "div");
            // This element id is the scroll target for ScrollToSelectedItem.
            item.AddAttribute(33, "id", "company-" + company.Id.ToString());
            item.AddAttribute(34, "class", "k-card-header");

            item.OpenElement(35, "h4");
            item.AddAttribute(36, "class", "k-card-title");
            item.AddContent(37, company.Name);
            item.CloseElement();

            item.OpenElement(39, "h5");
            item.AddAttribute(40, "class", "k-card-subtitle");
            item.AddContent(41, AppStrings.Commons_Group);
            item.AddContent(42, " ");
            // The subtitle shows an empty name when the company's group is not in the cache.
            item.AddContent(43, GetCompaniesGroupName(company.IdCompaniesGroup));
            item.CloseElement();

            item.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // Buttons
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "window__buttons company-selection-dialog__window-buttons");
        builder.OpenComponent<TelerikButton>(47);
        builder.AddAttribute(48, "ThemeColor", "primary");
        // The same handler serves the auto-select path in Show, so both routes save and close in
        // the same way.
        builder.AddAttribute(49, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSelectCompanyClick));
        builder.AddAttribute(50, "ChildContent", (RenderFragment)(content => content.AddContent(51, AppStrings.Commons_Select)));
        builder.CloseComponent();
        builder.CloseElement();
    }
}
