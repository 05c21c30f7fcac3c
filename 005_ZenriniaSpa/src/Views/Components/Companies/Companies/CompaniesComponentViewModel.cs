/*
 * Presents companies from a shared company state as a grid and, unless ShowClosedCompanies is set,
 * hides closed ones. Company group names are kept as a static id-to-name map on CompanyDataView,
 * loaded during initialization and reloaded whenever the groups state changes; disposal removes
 * that subscription.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Companies.Companies;

public class CompaniesComponentViewModel : BaseSharedStateGridViewModel<CompanyDataView, Company2>
{
    private readonly CompaniesGroupsSharedStateService _companiesGroupsState;

    public CompaniesComponentViewModel(IAppCommonsService appCommonsService, CompaniesSharedStateService companiesState, CompaniesGroupsSharedStateService companiesGroupsState) : base(appCommonsService, companiesState)
    {
        _companiesGroupsState = companiesGroupsState;
    }

    public bool ShowClosedCompanies { get; set; }

    protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<Company2> args)
    {
        if (!ShowClosedCompanies)
        {
            // The filtered result replaces the entity array, so three companies with one closed
            // leave two rows.
            args.Entities = args.Entities.Where(o => !o.Closed).ToArray();
        }
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
        await LoadCompaniesGroupsDataAsync();
        // Subscription comes after the first load, so the handler only reacts to later group
        // changes.
        _companiesGroupsState.Subscribe(HandleCompaniesGroupsStateChanged);
    }

    protected override void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<Company2> args)
    {
        Company2 companyCopy = args.Entity;
        // The copy keeps all fields but gets the copy mark appended to its name.
        companyCopy.Name = $"{companyCopy.Name} {AppStrings.Commons_CopyMark}";
    }

    protected override void OnDispose()
    {
        _companiesGroupsState.Unsubscribe(HandleCompaniesGroupsStateChanged);
        base.OnDispose();
    }

    private Task HandleCompaniesGroupsStateChanged(StateChangedEventArgs a)
    {
        return LoadCompaniesGroupsDataAsync();
    }

    private async Task LoadCompaniesGroupsDataAsync()
    {
        var companiesGroups = await _companiesGroupsState.GetEntitiesAsync();
        // ToDictionary throws when two groups share an Id.
        var companiesGroupsLabels = companiesGroups.ToDictionary(o => o.Id, o => o.Name);
        // The map is static, so every CompanyDataView sees the latest load.
        CompanyDataView.CompaniesGroupLabels = companiesGroupsLabels;
        NotifyDataChanged();
    }
}
