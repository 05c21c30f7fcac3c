using Grpc.Core;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.Licenses;
using Zenrinia.Spa.Rpc.Application.UserAuthorizations;
using Zenrinia.Spa.Services.Application.LocalStorage;
using Zenrinia.Spa.State.Application.Data;
using UserModel = Gallerio.Zenrinia.DomainModel.Application.User2;

namespace Zenrinia.Spa.State.Application;

/// <summary>
///     Estado de la aplicación que contiene información sobre el usuario actualmente conectado a la aplicación.
///     Permite obtener datos del usuario, como el usuario actual, la empresa y el grupo de empresas seleccionados,
///     las licencias aplicables y el catálogo de autorizaciones.
///     Observa <see cref="LoadableStateService{TStateService,TStateData}" /> para obtener más detalles
///     sobre el mecanismo de obtención de los datos del estado y sus diferentes eventos.
/// </summary>
public class LoggedInUserStateService : LoadableStateService<LoggedInUserStateService, LoggedInUserStateData>
{
    #region members

    private readonly ILicenseRpc _licenseRpc;
    private readonly IMainLocalStorageService _mainLocalStorage;
    private readonly IUserRpc _userRpc;
    private readonly IUserAuthorizationRpc _userAuthorizationRpc;

    #endregion


    #region constructor

    public LoggedInUserStateService(ILicenseRpc licenseRpc,
        ILogger<LoggedInUserStateService> logger,
        IMainLocalStorageService mainLocalStorage,
        IUserRpc userRpc, IUserAuthorizationRpc userAuthorizationRpc) : base(logger)
    {
        _licenseRpc = licenseRpc;
        _mainLocalStorage = mainLocalStorage;
        _userRpc = userRpc;
        _userAuthorizationRpc = userAuthorizationRpc;
    }

    #endregion

    /// <summary>
    /// The default state has no user, company, group or licences, empty id lists, both request
    /// flags false and an empty catalog, so every authorization check passes until real denials are
    /// loaded.
    /// </summary>
    protected override LoggedInUserStateData CreateDefaultState() =>
        new(null, null, null, Array.Empty<long>(), Array.Empty<long>(), null, null, false, false,
            new AuthorizationCatalog(Enumerable.Empty<Model.Application.UserAuthorization>()));


    #region public methods

    /// <summary>
    ///     Obtiene información sobre el usuario conectado a la aplicación.
    /// </summary>
    public async Task LoadLoggedInUserInfoAsync()
    {
        // Indica a los componentes que recojan el estado, que se está cargando el estado.
        NotifyStateIsLoading();

        try
        {
            // Obtiene el usuario actual y sus autorizaciones.
            UserModel user = await _userRpc.GetCurrentUserAsync();
            // Authorizations depend on the user id, so they are fetched only after the current
            // user arrives; a failure in either call leaves the previous state untouched.
            var authorizations = await _userAuthorizationRpc.GetUserAuthorizationsAsync(user.Id);

            // Actualiza el estado exponiendo la nueva info del usuario logado.
            State = new LoggedInUserStateData(user,
                State.IdCurrentCompany,
                State.IdCurrentCompaniesGroup,
                State.IdAssignedEmployeeCategories,
                State.IdAssignedEmployees,
                State.License,
                State.SystemLicense,
                State.HasRequestsToApprove,
                State.RequestsToApproveNotified, new AuthorizationCatalog(authorizations));

            // Indica a los componentes que recojan el estado, que el estado ha cambiado.
            NotifyStateChanged();
        }
        catch (RpcException rpcException)
        {
            // Only RpcException is caught and reported as a loading error; any other exception
            // propagates to the caller.
            Logger.LogError(rpcException, "Error loading logged in user info.");
            NotifyStateLoadingError(AppStrings.Error_LoadDataError);
        }
    }

    /// <summary>
    ///     Indica si ya se ha notificado al usuario de las peticiones a aprobar.
    /// </summary>
    public void SetRequestsToApproveNotified(bool value)
    {
        // The state is rebuilt as a new object rather than mutated, so subscribers always see a
        // complete snapshot.
        State = new LoggedInUserStateData(State.CurrentUser,
            State.IdCurrentCompany,
            State.IdCurrentCompaniesGroup,
            State.IdAssignedEmployeeCategories,
            State.IdAssignedEmployees,
            State.License,
            State.SystemLicense,
            State.HasRequestsToApprove,
            value, State.AuthorizationsCatalog);

        NotifyStateChanged();
    }


    /// <summary>
    ///     Cambia el estado de la aplicación para asociar al usuario la empresa, el grupo de empresas, las categorías de
    ///     empleado y los empleados recibidos, y guarda la empresa y el grupo seleccionados.
    /// </summary>
    /// <param name="idCompany"> id de empresa a asociar al usuario. </param>
    /// <param name="idCompaniesGroup"> id del grupo de empresas a asociar al usuario. </param>
    /// <param name="idEmployeeCategories"> ids de las categorías de empleado asignadas. </param>
    /// <param name="idEmployees"> ids de los empleados asignados. </param>
    public async Task SetSelectedCompanyAsync(long? idCompany, long? idCompaniesGroup,
        IEnumerable<long> idEmployeeCategories, IEnumerable<long> idEmployees)
    {
        // Obtener una licencia para este grupo de empresas
        var license = State.License;
        var systemLicense = State.SystemLicense;
        // With no companies group the previous licences are kept, so clearing the group does not
        // clear the licence.
        if (idCompaniesGroup.HasValue)
            (systemLicense, license) = await _licenseRpc.GetApplicableLicenseAsync(idCompaniesGroup.Value);

        // The state is replaced before the selection is persisted, so a local storage failure
        // leaves memory and storage out of step and skips the notification.
        State = new LoggedInUserStateData(State.CurrentUser, idCompany, idCompaniesGroup, idEmployeeCategories,
            idEmployees, license, systemLicense, State.HasRequestsToApprove, State.RequestsToApproveNotified,
            State.AuthorizationsCatalog);
        
        // A null id is stored as 0, so readers of local storage must treat 0 as no selection.
        await _mainLocalStorage.SetCurrentCompanyIdAsync(idCompany ?? 0);
        await _mainLocalStorage.SetCurrentCompaniesGroupIdAsync(idCompaniesGroup ?? 0);

        // Indica a los componentes que recojan el estado, que el estado ha cambiado.
        NotifyStateChanged();
    }

    /// <summary>
    ///     Resetea a su valor por defecto el estado, indicando que al usuario no está conectado.
    /// </summary>
    public void ClearUserInfo()
    {
        // Resetting to the default also empties the authorization catalog, which then denies
        // nothing.
        State = CreateDefaultState();

        NotifyStateChanged();
    }

    #endregion
}
