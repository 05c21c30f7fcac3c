/*
 * Edits one TMC access week model in a modal dialog, with its week items in a JS grid. Show resets
 * per-use state and wraps the entity in the dialog model. It reloads the injected view model and,
 * if that yields no rows, fills it from the entity's own items. Grid commands open the item
 * editor, whose close callback merges the result into the view model's rows and reloads the grid.
 * Confirm validates, writes the rows back onto the entity, saves through the shared state service,
 * then hides and calls the caller's callback; cancel asks first only when the form is modified.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelItemEdit;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Window;

#nullable disable
namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;

public sealed partial class TmcAccessWeekModelEditDialog : IDisposable
{
    [Inject] private IAppCommonsService Commons { get; set; }

    [Inject] private IdProviderService IdProvider { get; set; }

    [Inject] private ICommonsJsInterop CommonsJs { get; set; }

    [Inject] private TmcAccessWeekModelsSharedStateService TmcAccessWeekModelsState { get; set; }

    [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

    [Inject] private TmcAccessWeekModelItemsComponentViewModel ViewModel { get; set; }

    /// <summary>
    /// Set by Show and invoked by CloseAndNotify with the result and the edited entity; it may be
    /// null, so the call is null-conditional.
    /// </summary>
    private Action<DialogClosedResult, TmcAccessWeekModel> _closedCallback;

    /// <summary>
    /// Cleared by Show so that the first render after each Show focuses the name input again.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Makes SetupGridAsync run once per Show, and only after the grid reference has been assigned.
    /// </summary>
    private bool _gridBuilt;

    /// <summary>
    /// Counts down to give new rows temporary ids -1, -2, … that cannot clash with stored ids; Show
    /// does not reset it, so numbering keeps going across reuses.
    /// </summary>
    private long _nextIdNewItem;

    #region Componentes renderizados

    private JsGridBase<TmcAccessWeekModelItemDataView> JsGrid { get; set; }

    private AsFluentValidator Validator { get; set; }

    private TmcAccessWeekModelItemEditDialog EditDialog { get; set; }

    #endregion

    /// <summary>
    /// Starts with an empty entity so the markup has something to bind before the first Show.
    /// </summary>
    private TmcAccessWeekModelEditDialogModel Model { get; set; } = new(new TmcAccessWeekModel());

    private bool IsVisible { get; set; }

    /// <summary>
    /// Runs on every render rather than only the first, because Show clears the flag; the selector
    /// uses the id from IdProvider, which Show resets.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}");
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The grid reference is null until the grid has rendered, which may be a later render than
        // the first, so setup waits until it exists.
        if (!_gridBuilt && JsGrid is not null)
        {
            _gridBuilt = true;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    #region Inicialización

    /// <summary>
    /// Callers cannot await this method; the dialog becomes visible only after the view model's
    /// InitAsync has finished.
    /// </summary>
    public async void Show(TmcAccessWeekModel tmcAccessWeekModel, Action<DialogClosedResult, TmcAccessWeekModel> closedCallback = null)
    {
        // Encaso de reutilización
        _defaultFocusSet = false;
        _gridBuilt       = false;
        IdProvider.Reset();

        Model = new TmcAccessWeekModelEditDialogModel(tmcAccessWeekModel);

        // Preparar el viewmodel
        ViewModel.Reset();
        ViewModel.Init(tmcAccessWeekModel.Id);
        ViewModel.DataChanged += HandleViewModelDataChanged;
        await ViewModel.InitAsync();
        // If the view model loads no rows for this id, rows are built from ShallowCopy results of
        // the entity's items, so the entity's Items list is only replaced in ConfirmDialog.
        if (ViewModel.Data.DataItems.Count == 0)
        {
            if (tmcAccessWeekModel.Items?.Count > 0)
            {
                foreach (var item in tmcAccessWeekModel.Items)
                {
                    ViewModel.Data.DataItems.Add(new TmcAccessWeekModelItemDataView(item.ShallowCopy()));
                }
            }
        }

        _closedCallback = closedCallback;

        // Mostrar
        IsVisible = true;

        StateHasChanged();
    }

    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion

    #region Eventos de los componentes

    /// <summary>
    /// All commands run inside RunAndCatch. Copy and Edit act on the single selected row, and
    /// Delete passes every selected id to the view model.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args) =>
        Commons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    var idItem = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(idItem));
                    break;

                case GridCommandType.Edit:
                    var id = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(id));
                    break;

                case GridCommandType.Add:
                    var entity = ViewModel.GetNewItemForEdit();
                    // IdItem temporal negativo para nuevos
                    _nextIdNewItem--;
                    // Example: the first Add gives -1 and the second gives -2. The editor callback
                    // matches rows by Id, so a fresh negative id makes it insert a row instead of
                    // overwriting one.
                    entity.Id = _nextIdNewItem;
                    OpenEditingWindow(entity);
                    break;

                case GridCommandType.Delete:
                    var ids = JsGrid.GetSelectedIds(); // los ids a eliminar
                    ViewModel.DeleteItems(ids);
                    break;
            }
        });

    private async void ConfirmDialog()
    {
        // Stops with the dialog open if any rule fails, including the async duplicate-name check.
        if (!await Validator.ValidateAsync()) return;

        // Actualizar los items del modelo antes de guardar
        var updatedItems = ViewModel.Data.DataItems.Select(o => o.GetSourceUpdated()).ToList();
        // Para los nuevos items, poner Id=0 antes de añadirlos
        foreach (var item in updatedItems) if (item.Id < 0) item.Id = 0;
        // Negative temporary ids were reset to 0 just above, the same new-entity marker that
        // IsNewEntity checks on the parent. Items are set before the save so they are persisted
        // with the entity. A non-null result from RunWaitAndCatchAsync returns early, leaving the
        // dialog open and the callback uncalled.
        Model.TmcAccessWeekModel.Items = updatedItems;

        // Guardar el modelo principal usando el state
        if (await Commons.ApplicationStateFacade
                        .RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                              async () => await TmcAccessWeekModelsState.SaveEntityAsync(Model.TmcAccessWeekModel)) is
            not null) return;

        // Notificar cambios y cerrar
        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Closes at once when the validator's edit context reports no modification; otherwise the
        // close runs only from the unsaved-changes confirmation callback.
        if (!Validator.Context.IsModified())
        {
            // No hay cambios, cerrar sin confirmación
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // Hay cambios, confirmar antes de cerrar
        GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    /// <summary>
    /// Sets fixed widths by field name; other columns keep their defaults, and a column without a
    /// field is left alone.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        FieldDescriptor fieldDescriptor    = args.Field;
        GridColumnDefinition columnDefinition = args.Column;

        switch (fieldDescriptor.Name)
        {
            case nameof(TmcAccessWeekModelItemDataView.Id):
                columnDefinition.Width = "70px";
                break;

            case nameof(TmcAccessWeekModelItemDataView.FromTime):
            case nameof(TmcAccessWeekModelItemDataView.ToTime):
                columnDefinition.Width = "80px";
                break;

            case nameof(TmcAccessWeekModelItemDataView.DaysFlags):
                columnDefinition.Width = "150px";
                break;
        }
    }

    #endregion

    #region Eventos y métodos del ViewModel

    /// <summary>
    /// All the work is synchronous, so it returns a completed task; it reloads the grid and
    /// re-renders after the view model reports a change.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray()); // Carga datos al grid
        StateHasChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Abrir la ventana de edición del subcomponente pasándole el elemento a editar
    /// </summary>
    /// <param name="entity">Elemento a editar</param>
    private void OpenEditingWindow(TmcAccessWeekModelItem entity) =>
        EditDialog?.Show(entity,
                         (res, item) => // Callback del cierre del editor
                         {
                             // A cancelled edit leaves the rows untouched. Otherwise the row with
                             // the same Id gets the item's properties copied onto it, or a new row
                             // is appended. SingleOrDefault would throw if two rows shared an id.
                             if (res == DialogClosedResult.Cancel) return Task.CompletedTask;
                             // Actualizar ViewModel.Data.DataItems con los datos de item
                             var itemDataView = ViewModel.Data.DataItems.Where(o => o.Id == item.Id).SingleOrDefault();
                             if (itemDataView is not null)
                             {
                                 // Modificar
                                 UtilReflection.ShallowCopy(item, itemDataView, false);
                             }
                             else
                             {
                                 // Insertar nuevo
                                 ViewModel.Data.DataItems.Add(new TmcAccessWeekModelItemDataView(item));
                             }

                             // Rows were changed directly rather than through the view model, so
                             // the grid is reloaded here explicitly.
                             JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
                             StateHasChanged(); // Forzar refresco del subcomponente

                             return Task.CompletedTask;
                         });

    #endregion

    /// <summary>
    /// Builds the grid from the static table descriptor of the row type, with
    /// HandleGridBaseColumnFromFieldCreated adjusting each column as it is created.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<TmcAccessWeekModelItemDataView>();
        await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Hides the dialog before calling back, so the caller reacts with the dialog already closed.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        _closedCallback?.Invoke(result, Model.TmcAccessWeekModel);
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    /// <summary>
    /// Translated labels for every ClockingDirectionType2 value, computed once per component
    /// instance.
    /// </summary>
    IEnumerable<TypedValueLabelItem<ClockingDirectionType2>> ClockingDirections { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingDirectionType2>(null);
}
