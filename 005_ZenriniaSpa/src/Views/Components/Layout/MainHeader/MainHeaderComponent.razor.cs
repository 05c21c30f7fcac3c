using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Application.UserNotifications;
using Zenrinia.Spa.Views.Pages;

namespace Zenrinia.Spa.Views.Components.Layout.MainHeader;

/// <summary>
/// Header of the main layout: the ribbon main menu and the menu of its "zenrinia" title tab, which
/// holds the user's notifications, the user settings (password change) and the sign-out.
/// </summary>
public sealed partial class MainHeaderComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Id of the ribbon title tab that opens the menu.
    /// </summary>
    private const string FileMenuTabId = "zenrinia";

    [Inject]
    private MainMenuStateService MainMenuState { get; set; } = null!;

    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; set; } = null!;

    [Inject]
    private AuthStateFacadeService AuthStateFacade { get; set; } = null!;

    [Inject]
    private DomainSharedStateService DomainSharedState { get; set; } = null!;

    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;

    private UserChangePasswordDialog? ChangePasswordDialog { get; set; }

    private UserNotificationsDialog? UserNotificationsDialog { get; set; }

    private bool IsFileMenuVisible { get; set; }

    protected override void OnInitialized()
    {
        MainMenuState.MenuItemSelected += HandleMainMenuItemSelected;
    }

    /// <summary>
    /// A click on the title tab opens or closes the menu; any other menu item closes it.
    /// </summary>
    private void HandleMainMenuItemSelected(object? sender, EventArgs e)
    {
        var isFileMenuItem = MainMenuState.State.LastSelectedMenuItemId == FileMenuTabId;
        var visible = isFileMenuItem && !IsFileMenuVisible;

        if (visible == IsFileMenuVisible)
            return;

        IsFileMenuVisible = visible;
        StateHasChanged();
    }

    private void HandleUserNotificationsClicked()
    {
        IsFileMenuVisible = false;
        UserNotificationsDialog?.Show();
    }

    private async Task HandleChangePasswordClicked()
    {
        IsFileMenuVisible = false;

        var user = LoggedInUserState.State.CurrentUser;
        if (user is null)
            return;

        // The password is renewed for the full user name, the same "user@domain" form used to sign in.
        var domain = await DomainSharedState.GetEntityAsync(user.IdDomain, false);
        var userName = domain is null ? user.Name : user.Name + "@" + domain.Name;

        ChangePasswordDialog?.Show(userName, string.Empty, true);
    }

    private async Task HandleLogoutClicked()
    {
        IsFileMenuVisible = false;

        await AuthStateFacade.LogoutAsync();

        NavigationManager.NavigateTo(Routes.LoginPage);
    }

    public void Dispose()
    {
        MainMenuState.MenuItemSelected -= HandleMainMenuItemSelected;
    }
}
