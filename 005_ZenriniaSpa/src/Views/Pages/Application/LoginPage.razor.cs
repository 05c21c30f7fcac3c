/*
 * Login page that sends the entered credentials for authentication and reacts to the outcome. On
 * initialization it resets the static view models and the shared state services, prefills the
 * model through the dev service, and subscribes to authentication state changes. After the first
 * render it either sends an already authenticated user to the home route, or logs out, picks a
 * random background and focuses the user name box. Submitting only starts authentication. The
 * state-change handler then shows the error, prompts for a password change or navigates home.
 * Dispose removes the subscription.
 */
using FluentValidation;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.Dev;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components;
using Zenrinia.Spa.Views.Components.Application;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Shared;

namespace Zenrinia.Spa.Views.Pages.Application;

[Layout(typeof(EmptyLayout))]
[Route("/login")]
public sealed partial class LoginPage : IDisposable
{
    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;
    
    [Inject]
    private IDevService DevService { get; set; } = null!;
    
    [Inject]
    private ICommonsJsInterop JsInterop { get; set; } = null!;
    
    [Inject]
    private IMainJsInterop MainJsInterop { get; set; } = null!;

    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
    
    [Inject]
    private ILogger<NotAuthorizedPage> Logger { get; set; } = null!;
    
    [Inject]
    private UserAuthStateService AuthStateService { get; set; } = null!;
    
    [Inject]
    private AuthStateFacadeService AuthStateFacade { get; set; } = null!;

    [Inject]
    private ISharedStateRegistryService SharedStateRegistry { get; set; } = null!;

    private UserChangePasswordDialog? ChangePasswordDialog { get; set; }
    
    private MessageDialog? MessageDialog { get; set; }
    private UserLoginModel Model { get; set; } = new();

    private ElementReference? TxtUserName { get; set; }

    private AsFluentValidator? Validator { get; set; }
    
    #region PAGE LIFECYCLE

    protected override void OnInitialized()
    {
        StaticViewModelsRegistry.ResetViewModels();

        DevService.PopulateLoginModel(Model);
        // This handler is how the page learns the result of a login attempt, because HandleSubmit
        // never inspects what AuthenticateAsync produced. It is removed again in Dispose.
        AuthStateService.StateChanged += AuthState_StateChanged;
    }
    
    protected override async Task OnInitializedAsync()
    {
        await SharedStateRegistry.ResetStateServicesAsync();
        
        Logger.LogInformation("LoginPage initialized.");
    }
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // The redirect, logout, background and focus work runs once, on the first render only.
        if (!firstRender)
        {
            return;
        }

        // An authenticated user is sent to the empty (home) route instead of being shown the form.
        if (AuthStateService.State.IsAuthenticated)
        {
            NavigationManager.NavigateTo("");
        
            return;
        }

        // Otherwise any leftover session is cleared before the form is used.
        await AuthStateFacade.LogoutAsync();

        await MainJsInterop.SetRandomBackground(".login-page__left-panel", new[]
        {
            "images/application/login/background01.jpg",
            "images/application/login/background02.jpg",
            "images/application/login/background03.jpg",
            "images/application/login/background04.jpg",
            "images/application/login/background05.jpg"
        });
                
        // Focus is skipped when the element reference was never assigned.
        if (TxtUserName != null)
        {
            JsInterop.FocusElementFromBlazor(TxtUserName.Value);
        }
    }

    #endregion

    private async Task HandleSubmit()
    {
        // The state-change handler sets this message and then re-runs validation to display it.
        // Clearing it first keeps an old authentication error from blocking this attempt.
        Model.ValidationMessage = string.Empty;

        // The validator component is assumed to be bound by the time the form submits. An invalid
        // form returns before the spinner is shown.
        if (!Validator!.Context.Validate())
        {
            return;
        }

        Commons.ApplicationStateFacade.ShowSpinner();

        try
        {
            await AuthStateFacade.AuthenticateAsync(Model.UserName!, Model.Password!);
        }
        catch (Exception ex)
        {
            // The failure is shown as a toast and logged but not rethrown, so execution still
            // reaches HideSpinner below.
            Commons.ApplicationStateFacade.ShowToast(AppStrings.Alert_OperationAbortedDueToAnError, ToastMessageType.Error);
                
            Logger.LogError(ex, "Error trying to login to main app.");
        }

        Commons.ApplicationStateFacade.HideSpinner();
    }

    /// <summary>
    /// The checks run in order: errors first, then a required password change, then a successful
    /// login. StateHasChanged is called explicitly because this runs from a service event and not
    /// from a UI event.
    /// </summary>
    private void AuthState_StateChanged(UserAuthStateService e)
    {
        if (e.HasErrors)
        {
            Logger.LogInformation("Authentication error");

            Model.ValidationMessage = AppStrings.Error_AuthenticationError;
            
            Validator?.Context.Validate();
            
            StateHasChanged();
            
            return;
        }

        if (e.State.ChangePasswordRequired)
        {
            // Once the warning is dismissed, its callback opens the change-password dialog with
            // the credentials just entered.
            MessageDialog?.ShowWarning(AppStrings.ChangePasswordRequired_Message, AppStrings.ChangePasswordRequired_Title,
                () =>
                {
                    ChangePasswordDialog?.Show(Model.UserName!, Model.Password!, false);
                });
            
            return;
        }
        
        if (e.State.IsAuthenticated)
        {
            NavigationManager.NavigateTo("");
        }
    }

    public void Dispose()
    {
        AuthStateService.StateChanged -= AuthState_StateChanged;
    }
}
