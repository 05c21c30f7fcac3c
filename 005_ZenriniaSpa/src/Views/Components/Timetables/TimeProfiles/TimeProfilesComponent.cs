/*
 * Blazor component that lists time profiles in a JavaScript-backed grid and sends the grid's
 * commands to the view model and the edit dialog. OnInitialized initialises the view model and
 * subscribes to DataChanged. OnInitializedAsync then loads data and raises a flag, and the next
 * OnAfterRenderAsync uses that flag to set up the grid and fill it once. After that, each view
 * model data change refills the grid and re-renders the component. Dispose removes the
 * subscription and disposes the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;

public sealed partial class
    TimeProfilesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Grid setup waits for a render after the async init, when the JsGrid reference has been
    /// bound; the flag is cleared first so later renders do not set the grid up again.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject] private IAppCommonsService
        AppCommons { set; get; } = null;

    [Inject] private TimeProfilesComponentViewModel
        ViewModel { set; get; } = null;

    #region "Tag references"

    private JsGridBase<TimeProfileDataView> JsGrid { set; get; }

    private TimeProfileEditDialog EditDialog { set; get; }

    #endregion

    #region "Eventos"

    #region "Eventos de la vida del ciclo de desarrollo del componente"

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;

            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        // Init runs before the subscription, so any data changes it makes do not reach the grid
        // handler.
        ViewModel.Init();

        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.InitAsync();

        _loadDataInGrid = true;
    }

    #endregion

    /// <summary>
    /// The async command logic is passed to RunAndCatch instead of being awaited here, so this
    /// event handler stays synchronous.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        => AppCommons.ApplicationStateFacade.RunAndCatch(
        async () =>
        {
            switch (args.CommandType)
            {
                // Copiar
                case GridCommandType.Copy:
                {
                    // Obtener copia de la entidad para edición
                    var idTimeProfileForCopy = JsGrid.GetSingleSelectedId();
                    // Copy and Edit act on the single selected row, while Delete takes every
                    // selected id.
                    var timeProfileCopy = ViewModel.GetItemAsCopy(idTimeProfileForCopy);
                    // Obtener copia de los items
                    var profileItemsCopy = await ViewModel.GetProfileItemsAsync(idTimeProfileForCopy);
                    foreach (var profileItem in profileItemsCopy)
                    {
                        // Por defecto los items son para guardado nuevo.
                        profileItem.Id = 0;
                        // Clearing both ids means the copied items refer to neither the source
                        // profile nor its stored items.
                        profileItem.IdTimeProfile = 0;
                    }

                    OpenEditingWindow(timeProfileCopy, profileItemsCopy);
                    break;
                }
                // Editar
                case GridCommandType.Edit:
                {
                    // Obtener copia de la entidad para edición
                    var idTimeProfileForEdit = JsGrid.GetSingleSelectedId();
                    var timeProfileForEdit = ViewModel.GetItemForEdit(idTimeProfileForEdit);
                    // Obtener copia de los items
                    var profileItems = await ViewModel.GetProfileItemsAsync(idTimeProfileForEdit);
                    OpenEditingWindow(timeProfileForEdit, profileItems);
                    break;
                }
                // Nuevo
                case GridCommandType.Add:
                {
                    // Obtener nueva entidad para edición
                    var newItemForEdit = ViewModel.GetNewItemForEdit();
                    // Abrir ventana de edición
                    OpenEditingWindow(newItemForEdit, Enumerable.Empty<TimeProfileItem2>());
                    // A new profile opens with no items, so its rows come only from the dialog's
                    // own turn-day handling.
                    break;
                }
                // Eliminar
                case GridCommandType.Delete:
                {
                    // Obtener loc datos seleccionados en la tabla
                    var idsToDelete = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(idsToDelete);
                    break;
                }
            }
        });

    /// <summary>
    /// Column events without a field are ignored; of the field columns, only the id column gets a
    /// fixed 70px width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        if (field.Name == "id")
        {
            column.Width = "70px";
        }
    }

    /// <summary>
    /// The work is synchronous, so a completed task is returned; StateHasChanged re-renders the
    /// component after the grid gets the new data.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);

        StateHasChanged();

        return Task.CompletedTask;
    }

    #endregion // Eventos

    /// <summary>
    /// If the dialog reference has not been bound yet, the null-conditional call does nothing.
    /// </summary>
    private void OpenEditingWindow(TimeProfile2 entity, IEnumerable<TimeProfileItem2> profileItems)
        => EditDialog?.Show(entity, profileItems);

    #region "Procesos"

    /// <summary>
    /// The column layout comes from the static catalogue entry for the view model's entity type,
    /// and HandleGridBaseColumnFromFieldCreated runs for each column built from a field.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region "Liberación de recursos"

    public void Dispose()
    {
        // Unsubscribing stops the injected view model from calling back into a disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion
}
