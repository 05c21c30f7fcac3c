/*
 * Shows holidays in a JavaScript-backed grid and opens an edit dialog for add, edit and copy
 * commands, with the ShowHolidays mode choosing the grid id and columns. The injected view model
 * owns the data: OnInitialized hands it the mode, calls Init and subscribes to DataChanged.
 * OnInitializedAsync then awaits InitAsync through the application state facade and, only if no
 * exception comes back, flags the grid for loading. The next OnAfterRenderAsync sets up the grid
 * columns from the entity's table descriptor and fills the grid once. Later view-model changes
 * refill the grid through HandleViewModelDataChanged, and Dispose unsubscribes and disposes the
 * grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.Attendance.HolidaysComponent;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.Holidays;

public sealed class HolidaysComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private HolidaysComponentViewModel ViewModel { get; set; }

    [Parameter]
    public ShowHolidaysMode ShowHolidays { get; set; }

    private JsGridBase<HolidayDataView> JsGrid { get; set; }
    /// <summary>
    /// CompaniesGroupOnly gives "companies-group-holidays"; every other mode gives
    /// "company-holidays".
    /// </summary>
    private string GridId => ShowHolidays == ShowHolidaysMode.CompaniesGroupOnly ? "companies-group-holidays" : "company-holidays";
    private HolidayEditDialog EditDialog { get; set; }

    /// <summary>
    /// Set true once the first load succeeds; OnAfterRenderAsync then sets up and fills the grid.
    /// </summary>
    private bool _loadDataInGrid = false;

    #region Component life cycle    

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!_loadDataInGrid) return;

        // The flag is cleared before the await, so a render that happens while SetupGridAsync runs
        // returns early and setup is not repeated.
        _loadDataInGrid = false;

        await SetupGridAsync();

        // By this point the grid reference has been captured by rendering, so setup and the first
        // fill can use it.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
    }

    protected override void OnInitialized()
    {
        // The view model filters and creates holidays by this mode.
        ViewModel.ShowHolidays = ShowHolidays;
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // InitAsync loads the employee categories (their labels) and the holidays.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
        // A null exception means the load succeeded; on failure the grid is never set up or
        // filled.
        _loadDataInGrid = exception == null;
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Field names are compared after lowering their first letter, e.g. "HolidayDate" becomes
    /// "holidayDate" and gets 100px; fields not listed keep the grid's default width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null) return;

        var col = args.Column;
        switch (UtilFormat.ToLowerFirst(args.Field.Name))
        {
            case "id":
                col.Width = "70px"; break;
            case "holidayDate":
                col.Width = "100px"; break;
            case "description":
                col.Width = "200px"; break;
            case "isRecurrent":
                col.Width = "100px"; break;
            case "isWorkedHoliday":
                col.Width = "120px"; break;
            case "idEmployeeCategory":
                // Companies-group holidays have no employee category, so that column is dropped
                // only in that mode.
                if (ShowHolidays == ShowHolidaysMode.CompaniesGroupOnly)
                    args.SuppressColumn = true;
                break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Add, Edit and Copy all end by showing the edit dialog with an entity from the view
        // model; Delete passes every selected id to the view model.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Edit:
                    // Edit and Copy work on exactly one row, taken from the grid's single
                    // selection.
                    long idForEd = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(idForEd));
                    break;

                case GridCommandType.Copy:
                    long idForCopy = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(idForCopy));
                    break;

                case GridCommandType.Delete:
                    var selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break; 
            }
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // DataChanged can fire before the grid reference exists; the first fill in
        // OnAfterRenderAsync covers that case.
        if (JsGrid is null) return Task.CompletedTask;

        var dataSource = ViewModel.Data.DataItems.ToArray();
        JsGrid.SetDataSource(dataSource); 

        // Re-renders this component after the grid's data source is replaced.
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(Holiday2 entity)
    {
        EditDialog.Show(entity);
    }

    #endregion  

    #region Help methods

    private async Task SetupGridAsync()
    {
        // Columns come from the descriptor registered for the view model's entity type, and each
        // one passes through HandleGridBaseColumnFromFieldCreated.
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        // JsGrid is null if the component never rendered the grid.
        JsGrid?.Dispose();
    }

    #endregion

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "as-holidays");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "as-holidays__grid-section as-grid__section");
        __builder.AddMarkupContent(4, "<div class=\"as-holidays__grid-header as-grid__header\"></div>\r\n        ");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "as-holidays__grid-container as-grid__container");
        __builder.OpenComponent<JsGridBase<HolidayDataView>>(7);
        __builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        __builder.AddAttribute(9, "GridId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(GridId));
        // JsGrid is assigned only when this render is applied, which is why grid setup waits for
        // OnAfterRenderAsync.
        __builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<HolidayDataView>)value);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\r\n\r\n");
        __builder.OpenComponent<HolidayEditDialog>(12);
        // OpenEditingWindow depends on this captured dialog reference.
        __builder.AddComponentReferenceCapture(13, value => EditDialog = (HolidayEditDialog)value);
        __builder.CloseComponent();
    }
}
