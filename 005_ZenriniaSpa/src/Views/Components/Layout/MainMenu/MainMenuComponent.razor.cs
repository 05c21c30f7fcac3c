/*
 * Keeps the ribbon's tabs and buttons in line with the permissions of the logged-in user, and
 * passes ribbon clicks on to the main menu state. The component subscribes to the user state's
 * change event when it is initialized and unsubscribes when it is disposed. Both every render and
 * every user state change reapply authorizations to the ribbon controller. A state change also
 * forces a new render.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application.Authorizations;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Layout.RibbonMenu;
using static Zenrinia.Spa.Resources.MainStrings;

namespace Zenrinia.Spa.Views.Components.Layout.MainMenu;

/// <summary>
/// Componente para el menú principal de la aplicación.
/// </summary>
public sealed partial class MainMenuComponent : ComponentBase, IDisposable
{
    #region Parámetros

    /// <summary>
    /// Servicio para la interaccion contra el estado del menu principal.
    /// </summary>
    [Inject]
    private MainMenuStateService MainMenuState { get; set; }

    /// <summary>
    /// Servicio para la interaccion contra el estado de la información del usuario que inicia sesión en la aplicación.
    /// </summary>
    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; set; }

    /// <summary>
    /// Servicio para el control de permisos del sistema.
    /// </summary>
    [Inject]
    private IMainMenuAuthorizationsService MainMenuAuthorizations { get; set; }

    /// <summary>
    /// Referencia a la cinta de opciones para acciones sbore ella.
    /// </summary>
    private RibbonMenuComponent RibbonMenu { get; set; }

    /// <summary>
    /// Indica si el usuario tiene vinculado un empleado.
    /// </summary>
    private bool UserHasLinkedEmployee => LoggedInUserState.State.CurrentUser is { IdLinkedEmployee: not null };

    #endregion

    #region Métodos

    /// <summary>
    /// Método de inicializacion del componente.
    /// </summary>
    protected override void OnInitialized()
    {
        // Every change to the user state now reapplies the permissions. Dispose removes this
        // handler so the service stops calling into a component that is gone.
        LoggedInUserState.StateChanged += HandleLoggedInUserStateChanged;
    }

    /// <inheritdoc />
    protected override void OnAfterRender(bool firstRender)
    {
        // This runs after each render, not only the first, because the ribbon reference and its
        // controller may only exist once rendered. A redrawn ribbon gets its permissions applied
        // again.
        base.OnAfterRender(firstRender);

        /*
         * Configura la visibilidad de los elementos de la ribbon
         */
        ConfigureAuthorizations();
    }

    /// <summary>
    /// Gestiona el cambio de estado del usuario que inicia sesion en la aplicación.
    /// </summary>
    /// <param name="e">Servicio asociado al estado.</param>
    private void HandleLoggedInUserStateChanged(LoggedInUserStateService e)
    {
        /*
         * Configura la habilitación de los elementos de la ribbon
         */
        ConfigureAuthorizations();

        /*
         * Relanza el renderizado del componente
         */
        StateHasChanged();
    }

    /// <summary>
    /// Gestor del evento de pulsación de una opción de la ribbon.
    /// </summary>
    /// <param name="menuItemId">Identificador de la opción de menú seleccionada.</param>
    private void HandleButtonClicked(string menuItemId)
    {
        // Only the id is passed on; the main menu state service decides what the selection leads
        // to.
        MainMenuState.NotifyMenuItemSelected(menuItemId);
    }

    /// <summary>
    /// Configura la habilitación y visibilidad de los elementos de la ribbon.
    /// </summary>
    private void ConfigureAuthorizations()
    {
        // With no ribbon or controller there is nothing to configure, so the method returns
        // quietly and the next render or state change tries again.
        if (RibbonMenu?.Controller == null)
            return;

        RibbonController ribbonController = RibbonMenu.Controller;

        // Siempre se debe tener acceso a zenrinia, que contiene el menú de ajustes y cerrar sesión
        ribbonController.ShowTab("zenrinia");
        
        // The "zenrinia" tab is shown before this check, so settings and sign-out stay reachable
        // while the license or catalog is missing. In that case the other tabs and buttons keep
        // whatever state they already had.
        if (LoggedInUserState.State == null ||
            LoggedInUserState.State.License == null || 
            LoggedInUserState.State.AuthorizationsCatalog == null)
            return;
        
        MainMenuAuthorizations permissions = MainMenuAuthorizations.GetAuthorizations();

        ribbonController.ConfigureTabVisibility(permissions.TabPages);
        ribbonController.ConfigureButtonsState(permissions.Buttons);
    }

    /// <summary>
    /// Dispose del componente.
    /// </summary>
    public void Dispose()
    {
        // Unsubscribing with the same method group removes the handler added in OnInitialized.
        LoggedInUserState.StateChanged -= HandleLoggedInUserStateChanged;
    }
    #endregion
}
