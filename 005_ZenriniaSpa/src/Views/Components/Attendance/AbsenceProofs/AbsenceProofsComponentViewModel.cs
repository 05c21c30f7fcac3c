/*
 * Backs a list screen of absence proofs for the current company: it searches through the
 * absence-proof RPC, wraps results as data views, and deletes selected rows after a confirmation
 * dialog. On init it fills the label dictionaries that AbsenceProofDataView holds statically, from
 * the employee and base-voice shared states, then subscribes so later state changes refill them;
 * disposal removes those subscriptions. DataItems is the in-memory list that searches replace and
 * deletions shrink.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Attendance.AbsenceProof;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using static Zenrinia.Commons.Util.UtilDateTime;

namespace Zenrinia.Spa.Views.Components.Attendance.AbsenceProofs;

public class AbsenceProofsComponentViewModel : BaseViewModel
{
    private readonly IApplicationContextProvider _appContext;
    private readonly ApplicationStateFacadeService _applicationStateFacade;
    private readonly EmployeesSharedStateService _employeesState;
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly IAbsenceProofRpc _absenceProofRpc;
    private readonly IAppCommonsService _commons;


    public IEnumerable<AbsenceProofDataView> DataItems { get; set; } = Enumerable.Empty<AbsenceProofDataView>();

    public AbsenceProofSearchModel SearchFormModel { get; set; } = new();

    public AbsenceProofsComponentViewModel(
        IApplicationContextProvider applicationContext,
        IAppCommonsService commons,
        ApplicationStateFacadeService applicationStateFacadeService,
        BaseVoicesSharedStateService baseVoicesState,
        EmployeesSharedStateService employeesState,
        IAbsenceProofRpc absenceProofRpc)
    {
        _appContext = applicationContext;
        _commons = commons;
        _applicationStateFacade = applicationStateFacadeService;
        _baseVoicesState = baseVoicesState;
        _employeesState = employeesState;
        _absenceProofRpc = absenceProofRpc;
    }


    /// <summary>
    /// Each load runs before its Subscribe, so the labels exist before any change notification can
    /// trigger a reload.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        await LoadEmployeesAsync();
        _employeesState.Subscribe(HandleEmployeesStateChanged);

        await LoadBaseVoicesAsync();
        _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        _employeesState.Unsubscribe(HandleEmployeesStateChanged);
        _baseVoicesState.Unsubscribe(HandleBaseVoicesStateChanged);
    }


    private Task HandleBaseVoicesStateChanged(StateChangedEventArgs args)
    {
        return LoadBaseVoicesAsync();
    }

    private async Task LoadBaseVoicesAsync()
    {
        var baseVoices = await _baseVoicesState.GetEntitiesAsync();
        // The dictionary is static, so it is shared by every AbsenceProofDataView and each reload
        // replaces it for all of them.
        AbsenceProofDataView.BaseVoicesLabels = baseVoices.ToValueLabels().ToDictionary();
    }

    private Task HandleEmployeesStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeesAsync();
    }

    private async Task LoadEmployeesAsync()
    {
        var employees = await _employeesState.GetEntitiesAsync();
        AbsenceProofDataView.EmployeesLabels = employees.ToValueLabels().ToDictionary();
    }


    /// <summary>
    /// Called only after the user confirms; async void, so callers cannot await it, and the work
    /// runs inside RunWaitAndCatchAsync under the Processing operation type.
    /// </summary>
    private async void PerformDeleteSelectedItems(IEnumerable<long> idItemsToDelete)
    {
        await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            foreach (var id in idItemsToDelete)
            {
                await _absenceProofRpc.DeleteAbsenceProofAsync(id);

                // Each row leaves DataItems right after its own delete call returns; if a later
                // call throws, the loop stops, earlier rows stay removed and NotifyDataChanged
                // below is not reached.
                DataItems = DataItems.Where(o => o.Id != id).ToArray();
            }

            NotifyDataChanged();
        });
    }


    public async void DeleteSelectedItems(IEnumerable<long> idEntities)
    {
        // Ids with no matching row in DataItems are dropped here and play no further part.
        var itemsToDelete = DataItems.Where(o => idEntities.Contains(o.Id)).ToArray();

        var idEmployees = itemsToDelete.Select(o => o.IdEmployee).Distinct().ToArray();
        // Only the employees of the selected rows are looked up, keyed by id to their last-first
        // name for the confirmation labels.
        var employeesLabelsById = (await _employeesState.GetEntitiesAsync())
            .Where(o => idEmployees.Contains(o.Id))
            .ToDictionary(o => o.Id, o => o.GetLastFirstName());

        // Formatar os itens para exibição na confirmação de exclusão:
        var itemsLabels = itemsToDelete
            .Select(o => $"{employeesLabelsById[o.IdEmployee]} {o.Date:d} [ID {o.Id}]");

        _commons.GlobalDialogsState.ShowConfirmDelete(itemsLabels, result =>
        {
            if (result)
            {
                // Passes the ids of rows found in DataItems, not the raw idEntities argument.
                PerformDeleteSelectedItems(itemsToDelete.Select(o => o.Id).ToArray());
            }
        });
    }


    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        // A missing FromDate or ToDate falls back to Today, so a blank form searches just the
        // current day.
        var absenceProofs = await _absenceProofRpc.SearchAbsenceProofsAsync(
            _appContext.IdCompany,
            idEmployees,
            fromDate: SearchFormModel.FromDate ?? Today,
            untilDate: SearchFormModel.ToDate ?? Today);


        // The previous results are replaced, not merged.
        DataItems = absenceProofs
            .Select(o => new AbsenceProofDataView(o))
            .ToArray();

        // Ao efetuar uma pesquisa, que não retornou dados, exibe alerta para o usuário.
        if (!absenceProofs.Any())
        {
            _applicationStateFacade.ShowToastInfo(AppStrings.Commons_NoDataToShow);
        }
    }


    public Task<Employee2> GetEmployeeAsync(long id)
    {
        return _employeesState.GetEntityAsync(id);
    }
}
