/*
 * Page that logs its initialization and immediately redirects to the login route, so an
 * unauthorized visit always lands on the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Shared;

namespace Zenrinia.Spa.Views.Pages.Application;

[Layout(typeof(EmptyLayout))]
public partial class NotAuthorizedPage
{
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;

    [Inject]
    private ILogger<NotAuthorizedPage> Logger { get; set; } = null!;

    #region PAGE LIFECYCLE

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        Logger.LogInformation("NotAuthorizedPage initialized.");

        Logger.LogInformation("NotAuthorized page, redirecting to Login page.");

        NavigationManager.NavigateTo(Routes.LoginPage);
    }

    #endregion
}
