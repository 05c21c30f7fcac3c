/*
 * View model for a due dates register: it builds the search form defaults and the dropdown
 * options, runs searches through the due dates RPC and archives due dates. Dropdowns use sentinel
 * values: -1 means every type or state, and -2 means next expiry plus future. The asynchronous
 * setup fills static label dictionaries on DueDateResultDataView with employee names and due date
 * type names. It then subscribes to the shared employee and due-date-type state so those
 * dictionaries reload on change, and OnDispose removes both subscriptions.
 */
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.HR.DueDatesRegister;

public class DueDatesRegisterComponentViewModel : BaseViewModel
{
    private readonly Services.Application.IAppCommonsService _appCommons;
    private readonly Rpc.HR.DueDates.IDueDateRpc _dueDatesRpc;
    private readonly State.HR.DueDateTypesSharedStateService _dueDateTypesState;
    private readonly State.Companies.EmployeesSharedStateService _employeesState;

    public DueDatesRegisterComponentViewModel(
        Services.Application.IAppCommonsService appCommons,
        Rpc.HR.DueDates.IDueDateRpc dueDatesRpc,
        State.HR.DueDateTypesSharedStateService dueDateTypesState,
        State.Companies.EmployeesSharedStateService employeesState)
    {
        _appCommons = appCommons;
        _dueDatesRpc = dueDatesRpc;
        _dueDateTypesState = dueDateTypesState;
        _employeesState = employeesState;
    }

    public int TotalRecordsCount { get; set; }

    public DataViews.HR.DueDateResultDataView[] DataItems { get; set; } = Array.Empty<DataViews.HR.DueDateResultDataView>();

    public IEnumerable<DataViews.HR.DueDateResultDataView> SelectedItems { get; set; } = Array.Empty<DataViews.HR.DueDateResultDataView>();

    public List<Zenrinia.Commons.Collections.IntValueLabel> DueDateStatesForSelection { get; set; } = new();

    public List<Zenrinia.Commons.Collections.IntValueLabel> DueDateTypesForSelection { get; set; } = new();

    public DueDatesFormModel FormModel { get; set; } = new();
    public bool ShowArchivedDueDates { get; set; }

    protected override void OnInit()
    {
        base.OnInit();
        SetupData();
    }

    protected override async Task OnInitAsync()
        => await SetupDataAsync();

    /// <summary>
    /// Removes the same two handlers that SetupDataAsync subscribed.
    /// </summary>
    protected override void OnDispose()
    {
        base.OnDispose();
        _employeesState.Unsubscribe(HandleEmployeesStateChanged);
        _dueDateTypesState.Unsubscribe(HandleDueDateTypesStateChanged);
    }

    /// <summary>
    /// Turns the form's sentinels into RPC filters. A type above -1 is cast to
    /// DueDateTypeForSearch; otherwise the type is null. A state above -1 becomes a one-item list,
    /// -2 becomes [NextExpiry, Future], and -1 leaves the list empty.
    /// </summary>
    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        // Clears the selection first so rows chosen from the previous result are not kept.
        SelectedItems = Array.Empty<DataViews.HR.DueDateResultDataView>();
        Gallerio.Zenrinia.DomainModel.HR.DueDateTypeForSearch? dueDateType = null;
        var dueDateStates = new List<Gallerio.Zenrinia.Data.HR.DueDateState>();

        if (FormModel.DueDateType > -1)
            dueDateType = (Gallerio.Zenrinia.DomainModel.HR.DueDateTypeForSearch)FormModel.DueDateType;

        if (FormModel.DueDateState > -1)
            dueDateStates.Add((Gallerio.Zenrinia.Data.HR.DueDateState)FormModel.DueDateState);
        else if (FormModel.DueDateState == -2)
        {
            dueDateStates.Add(Gallerio.Zenrinia.Data.HR.DueDateState.NextExpiry);
            dueDateStates.Add(Gallerio.Zenrinia.Data.HR.DueDateState.Future);
        }

        // Both form dates must be set, because .Value on an empty nullable throws. The company
        // comes from the app context, and an empty sequence is passed for the second id filter.
        var dueDates = await _dueDatesRpc.SearchDueDatesAsync(_appCommons.AppContext.IdCompany, FormModel.FromDate!.Value,
            FormModel.UntilDate!.Value, dueDateStates, dueDateType,
            idEmployees, Enumerable.Empty<long>(), ShowArchivedDueDates);

        // DataItems is replaced even when nothing is found, so the view then shows an empty list.
        DataItems = dueDates.Select(o => new DataViews.HR.DueDateResultDataView(o)).ToArray();

        if (!dueDates.Any())
            _appCommons.ApplicationStateFacade.ShowToastInfo(Resources.AppStrings.Commons_NoDataToShow);
    }

    public Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2?> GetEmployeeAsync(long id)
        => _employeesState.GetEntityAsync(id);

    /// <summary>
    /// Sets defaults: the date range runs from one month before today to two months after, and both
    /// dropdowns start at -1.
    /// </summary>
    private void SetupData()
    {
        FormModel = new DueDatesFormModel
        {
            FromDate = Zenrinia.Commons.Util.UtilDateTime.Today.AddMonths(-1),
            UntilDate = Zenrinia.Commons.Util.UtilDateTime.Today.AddMonths(2)
        };

        var dueDateTypes = Util.UtilAppLocalization.GetEnumTranslations<Gallerio.Zenrinia.DomainModel.HR.DueDateTypeForSearch>()
            .Select(o => new Zenrinia.Commons.Collections.IntValueLabel((int)o.Key, o.Value))
            .OrderBy(o => o.Label)
            .ToList();

        // The -1 entry is inserted after sorting so "all" stays at the top instead of being sorted
        // by label.
        dueDateTypes.Insert(0, new Zenrinia.Commons.Collections.IntValueLabel(-1, Resources.MainStrings.DueDatesRegister_DueDateTypesAll));
        DueDateTypesForSelection = dueDateTypes;
        FormModel.DueDateType = -1;

        var dueDateStates = Util.UtilAppLocalization.GetEnumTranslations<Gallerio.Zenrinia.Data.HR.DueDateState>()
            .Select(o => new Zenrinia.Commons.Collections.IntValueLabel((int)o.Key, o.Value))
            .OrderBy(o => o.Label)
            .ToList();

        // Inserted before the -1 entry, so the final order is all (-1), then next expiry and
        // future (-2), then the translated states sorted by label.
        dueDateStates.Insert(0, new Zenrinia.Commons.Collections.IntValueLabel(
            -2,
            Gallerio.Zenrinia.ApplicationStrings.DueDateState_NextExpiry + " " +
            Resources.AppStrings.Commons_And + " " + Gallerio.Zenrinia.ApplicationStrings.DueDateState_Future));

        dueDateStates.Insert(0, new Zenrinia.Commons.Collections.IntValueLabel(-1, Resources.MainStrings.DueDatesRegister_DueDateStatesAll));
        DueDateStatesForSelection = dueDateStates;
        FormModel.DueDateState = -1;
    }

    /// <summary>
    /// Each label dictionary is loaded before its subscription is added, so the first fill does not
    /// depend on a change event.
    /// </summary>
    private async Task SetupDataAsync()
    {
        await LoadEmployeesAsync();
        _employeesState.Subscribe(HandleEmployeesStateChanged);

        await LoadDueDateTypesAsync();
        _dueDateTypesState.Subscribe(HandleDueDateTypesStateChanged);
    }

    private Task HandleEmployeesStateChanged(State.StateChangedEventArgs a)
        => LoadEmployeesAsync();

    private Task HandleDueDateTypesStateChanged(State.StateChangedEventArgs a)
        => LoadDueDateTypesAsync();

    private async Task LoadEmployeesAsync()
    {
        // This assignment replaces a static dictionary, so every DueDateResultDataView instance
        // sees the new names. ToDictionary throws if two employees share an Id.
        DataViews.HR.DueDateResultDataView.EmployeesLabels = (await _employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.GetLastFirstName());
    }

    private async Task LoadDueDateTypesAsync()
    {
        DataViews.HR.DueDateResultDataView.DueDateTypeLabels = (await _dueDateTypesState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Name);
    }

    /// <summary>
    /// Passes the ids straight to the RPC and returns its task; results are not reloaded here.
    /// </summary>
    public Task ArchiveDueDatesAsync(IEnumerable<long> idDueDates)
    {
        return _dueDatesRpc.ArchiveDueDatesAsync(idDueDates);
    }
}
