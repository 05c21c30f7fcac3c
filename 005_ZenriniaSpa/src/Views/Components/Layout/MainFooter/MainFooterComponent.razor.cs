/*
 * Shows the signed-in user's name and the current company's name. Both are read from
 * LoggedInUserStateService when the component initializes and again each time that service raises
 * StateChanged. The handler is attached in OnInitializedAsync and detached in Dispose.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Views.Components.Layout.MainFooter;

/// <summary>
/// Footer of the main layout: the signed-in user and the current company.
/// </summary>
public sealed partial class MainFooterComponent : ComponentBase, IDisposable
{
    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; set; } = null!;

    [Inject]
    private CompaniesSharedStateService CompaniesSharedState { get; set; } = null!;

    private string UserName { get; set; } = string.Empty;

    private string CompanyName { get; set; } = string.Empty;

    protected override async Task OnInitializedAsync()
    {
        LoggedInUserState.StateChanged += HandleLoggedInUserStateChanged;

        await LoadNamesAsync();
    }

    /// <summary>
    /// This is async void because it must match the void-returning StateChanged event.
    /// StateHasChanged is needed because this call comes from outside Blazor's own event handling,
    /// so Blazor does not re-render by itself.
    /// </summary>
    private async void HandleLoggedInUserStateChanged(LoggedInUserStateService e)
    {
        await LoadNamesAsync();
        StateHasChanged();
    }

    private async Task LoadNamesAsync()
    {
        var state = LoggedInUserState.State;

        UserName = state?.CurrentUser?.Name ?? string.Empty;

        var idCompany = state?.IdCurrentCompany;
        // Only a positive company id is looked up. A null state, a null id or 0 leaves CompanyName
        // empty.
        var company = idCompany is > 0
            ? await CompaniesSharedState.GetEntityAsync(idCompany.Value, false)
            : null;

        CompanyName = company?.Name ?? string.Empty;
    }

    public void Dispose()
    {
        LoggedInUserState.StateChanged -= HandleLoggedInUserStateChanged;
    }
}
