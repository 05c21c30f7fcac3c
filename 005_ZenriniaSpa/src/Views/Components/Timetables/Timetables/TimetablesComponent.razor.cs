/*
 * Blazor code-behind for the timetables grid page, connecting the injected view model to a JS grid
 * and to the edit dialog. OnInitialized starts the view model synchronously and subscribes to its
 * DataChanged event, and OnInitializedAsync then awaits its async load. After a render, the grid
 * is set up once from the entity's table descriptor and filled with the rows loaded so far. Later
 * data changes push the whole row set into the grid and re-render. Grid command buttons route to
 * copy, edit, add or delete, and the first three open the edit dialog with an entity and its
 * timetable data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.Metadata;

using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables
{
  public sealed partial class TimetablesComponent : ComponentBase, IDisposable
  {
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private TimetablesComponentViewModel ViewModel { get; set; }


    private JsGridBase<TimetableDataView> JsGrid { get; set; }

    private TimetableEditDialog EditDialog { get; set; }


    /// <summary>
    /// Makes OnAfterRenderAsync set up and fill the grid only once. It is cleared before the await,
    /// so a render that arrives while setup is still running doesn't start a second setup.
    /// </summary>
    private bool _loadDataInGrid = true;


    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      if (_loadDataInGrid)
      {
        _loadDataInGrid = false;
        await SetupGridAsync();

        // Takes a snapshot of the rows loaded so far; later changes reach the grid through
        // HandleViewModelDataChanged.
        var dataItems = ViewModel.Data.DataItems.ToArray();
        JsGrid?.SetDataSource(dataItems, false);
      }
    }

    protected override void OnInitialized()
    {
      ViewModel.Init();
      ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
      // InitAsync (the rows and their labels) is started here and its failures go through the application state facade
      // instead of breaking initialization.
      await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
    }


    /// <summary>
    /// The handler runs under the facade's RunAndCatch, so failures from selection lookups or the
    /// async data load go there instead of escaping the click.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args) =>
      AppCommons.ApplicationStateFacade.RunAndCatch(async () =>
      {
        switch (args.CommandType)
        {
          case GridCommandType.Copy:
            {
              var idTimetable = JsGrid.GetSingleSelectedId();
              var timetableCopy = ViewModel.GetItemAsCopy(idTimetable);
              var timetableData = await ViewModel.GetTimetableDataAsync(idTimetable);
              // The copy takes the source timetable's data, and PrepareForCopy adjusts that data
              // before the dialog receives it.
              timetableData.PrepareForCopy();
              OpenEditingWindow(timetableCopy, timetableData);
              break;
            }
          case GridCommandType.Edit:
            {
              var idTimetable = JsGrid.GetSingleSelectedId();
              var timetableForEdit = ViewModel.GetItemForEdit(idTimetable);
              var timetableData = await ViewModel.GetTimetableDataAsync(idTimetable);
              OpenEditingWindow(timetableForEdit, timetableData);
              break;
            }
          case GridCommandType.Add:
            {
              var newTimetableForEdit = ViewModel.GetNewItemForEdit();
              // A new timetable starts with empty timetable data, because there is nothing on the
              // server to load for it.
              var newTimetableData = new Gallerio.Zenrinia.Data.Timetables.TimetableData();
              OpenEditingWindow(newTimetableForEdit, newTimetableData);
              break;
            }
          case GridCommandType.Delete:
            {
              // Delete acts on all selected rows, while Copy and Edit work from the single
              // selected id.
              var idTimetables = JsGrid.GetSelectedIds();
              ViewModel.DeleteItems(idTimetables);
              break;
            }
        }
      });

    /// <summary>
    /// Only the column bound to the field named "id" is narrowed; every other column keeps the
    /// width from the table descriptor.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
      if (args.Field is null)
      {
        return;
      }

      var field = args.Field;
      var column = args.Column;

      if (field.Name == "id")
      {
        // Mostrar una columna estrecha
        column.Width = "70px";
      }
    }

    /// <summary>
    /// Runs on the view model's DataChanged event. It reloads the full row set into the grid, if
    /// there is one, and asks Blazor to re-render.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
      var dataItems = ViewModel.Data.DataItems.ToArray();
      JsGrid?.SetDataSource(dataItems, true);
      StateHasChanged();
      return Task.CompletedTask;
    }

    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Timetables.Timetable2 entity, Gallerio.Zenrinia.Data.Timetables.TimetableData timetableData)
    {
      // Does nothing while the dialog reference isn't set.
      EditDialog?.Show(entity, timetableData);
    }

    private async Task SetupGridAsync()
    {
      ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
      await JsGrid.SetupAsync(table, HandleGridBaseColumnFromFieldCreated);
    }


    public void Dispose()
    {
      // Unsubscribing keeps the view model from calling HandleViewModelDataChanged on this
      // component after it is disposed.
      ViewModel.DataChanged -= HandleViewModelDataChanged;
      JsGrid?.Dispose();
    }
  }
}
