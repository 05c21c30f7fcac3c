using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Metadata.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.JobTotalsComponent;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTotals;

/// <summary>
/// Job totals query: the employees tree, a search form in the grid toolbar and the totals grid,
/// in the same layout as the expense totals query.
/// </summary>
public sealed partial class JobTotalsBaseComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private JobTotalsComponentViewModel ViewModel { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    /// <summary>
    /// The employee the component is viewed with (kept in the view model).
    /// </summary>
    [Parameter]
    public long? ViewedByIdEmployee
    {
        get => ViewModel.ViewedByIdEmployee;
        set => ViewModel.ViewedByIdEmployee = value;
    }

    /// <summary>
    /// Whether the component is viewed as a substitute responsible (kept in the view model).
    /// </summary>
    [Parameter]
    public bool ViewedAsSubstituteResponsible
    {
        get => ViewModel.ViewedAsSubstituteResponsible;
        set => ViewModel.ViewedAsSubstituteResponsible = value;
    }

    private JsGridBase<JobTotalEntryDataView>? JsGrid { get; set; }

    private EmployeesTree? EmployeesTree { get; set; }

    protected override void OnInitialized()
    {
        ViewModel.Init();
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () => { await ViewModel.InitAsync(); });
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && JsGrid is not null)
            await JsGrid.SetupAsync(new JobTotalEntryDataViewDescriptor(), HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// In substitute-responsible mode only the viewing employee's node is kept; categories are never filtered.
    /// </summary>
    private bool HandleCustomTreeNodeFilter(CustomNodeFilterArgs args)
    {
        if (!ViewedByIdEmployee.HasValue || !ViewedAsSubstituteResponsible || args.IsCategory)
            return false;

        return args.IdSourceObject == ViewedByIdEmployee.Value;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null) return;

        FieldDescriptor descriptor = args.Field;

        args.Column.Width = descriptor.Name switch
        {
            nameof(JobTotalEntryDataView.IdEmployee) => "200px",
            nameof(JobTotalEntryDataView.IdJob) => "200px",
            _ => "100px",
        };
    }

    private async Task HandleSearchButtonClicked()
    {
        // Previous results are cleared first, so an empty search leaves an empty grid.
        ViewModel.DataItems = Array.Empty<JobTotalEntryDataView>();

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                long[] idEmployees = EmployeesTree?.GetCheckedOrAllEmployeesIds() ?? Array.Empty<long>();
                await ViewModel.PerformSearchAsync(idEmployees);
                JsGrid?.SetDataSource(ViewModel.DataItems);
            });

        StateHasChanged();
    }

    public void Dispose()
    {
        JsGrid?.Dispose();
        ViewModel.Dispose();
    }
}
