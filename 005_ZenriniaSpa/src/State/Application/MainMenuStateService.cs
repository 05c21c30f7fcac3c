using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.State.Application;

/// <summary>
///     Estado de la aplicación que contiene información sobre alguna de las opciones del menú principal.
///     Observa <see cref="LoadableStateService{TStateService,TStateData}" /> para obtener más detalles
///     sobre el mecanismo de obtención de los datos del estado y sus diferentes eventos.
/// </summary>
public class MainMenuStateService : LoadableStateService<MainMenuStateService, MainMenuStateData>
{
    #region members

    /// <summary>
    ///     Se produce cuando se selecciona un elemento del menú.
    /// </summary>
    public event EventHandler MenuItemSelected;

    #endregion

    #region constructor

    public MainMenuStateService(ILogger<MainMenuStateService> logger) : base(logger)
    {
    }

    #endregion

    /// <summary>
    /// The default holds an empty id, meaning no menu entry has been chosen.
    /// </summary>
    protected override MainMenuStateData CreateDefaultState() => new(string.Empty);

    #region public methods

    /// <summary>
    ///     Notifica a los suscriptores que se ha seleccionado el elemento de menú cuyo id es <paramref name="id" />.
    /// </summary>
    /// <param name="id"> id del elemento de menú seleccionado. </param>
    public void NotifyMenuItemSelected(string id)
    {
        Logger.LogInformation("Menu Item ID '{MenuItemID} selected.'", id);

        // The state is set before the event fires, so handlers reading State already see the new
        // id; NotifyStateChanged is not called here, so only MenuItemSelected subscribers learn of
        // the change.
        State = new MainMenuStateData(id);
        MenuItemSelected?.Invoke(this, new EventArgs());
    }

    #endregion
}
