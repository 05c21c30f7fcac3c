/*
 * Lists computed voices in a JS grid and routes grid commands to the view model and the edit
 * dialog. Initialization first sets up the view model and subscribes to its DataChanged event,
 * then loads data through the application state facade. The grid is built and filled on the next
 * render only when that load call returns null. After that, each data change resets the grid's
 * data source and re-renders. Dispose removes the subscription and disposes the grid.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoices;

using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

public sealed partial class ComputedVoicesComponent : ComponentBase, IDisposable
{
    #region Injections

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private ComputedVoicesComponentViewModel ViewModel { get; set; }

    #endregion Injections

    #region Grid

    private JsGridBase<ComputedVoiceDataView> JsGrid { get; set; }
    #endregion Grid

    private ComputedVoiceEditDialog EditDialog { get; set; }

    /// <summary>
    /// Set when loading returned null. Grid setup is deferred to OnAfterRenderAsync, after the
    /// component has rendered.
    /// </summary>
    private bool _loadDataInGrid;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (this._loadDataInGrid)
        {
            // Cleared before the awaits, so a render that happens during setup does not start a
            // second setup.
            this._loadDataInGrid = false;
            await this.SetupGridAsync();
            this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        this.ViewModel.Init();
        // Dispose removes this subscription.
        this.ViewModel.DataChanged += this.HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        this._loadDataInGrid = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, this.ViewModel.LoadDataFromStateAsync) is null;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Edit and Copy read the single selected id, and Delete reads every selected id. Any other
        // command type does nothing.
        this.AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Edit:
                    {
                        long id = this.JsGrid.GetSingleSelectedId();
                        this.OpenEditingWindow(this.ViewModel.GetItemForEdit(id));
                    }
                    break;

                case GridCommandType.Add:
                    this.OpenEditingWindow(this.ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Copy:
                    {
                        long id = this.JsGrid.GetSingleSelectedId();
                        this.OpenEditingWindow(this.ViewModel.GetItemAsCopy(id));
                    }
                    break;

                case GridCommandType.Delete:
                    {
                        long[] ids = this.JsGrid.GetSelectedIds();
                        this.ViewModel.DeleteItems(ids);
                    }
                    break;
            }
        });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns without a field descriptor keep their existing width.
        if (args.Field is null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        // The field name is matched case-sensitively. For example, "id" gets 70px, "description"
        // gets 200px, and any other name gets 100px.
        column.Width = field.Name switch
        {
            "id" => "70px",
            "description" => "200px",
            _ => "100px",
        };
    }

    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Attendance.ComputedVoice2 entity)
    {
        // If no dialog reference is set, nothing happens.
        this.EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(this.ViewModel.EntityType);

        // Passing the handler lets each column created from a field get its width.
        await this.JsGrid.SetupAsync(tableDescriptor, this.HandleGridBaseColumnFromFieldCreated, null);
    }

    private Task HandleViewModelDataChanged()
    {
        // The null check skips this when data changes before the grid exists.
        this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray(), true);

        this.StateHasChanged();

        return Task.CompletedTask;
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into this component after disposal.
        this.ViewModel.DataChanged -= this.HandleViewModelDataChanged;
        this.JsGrid?.Dispose();
    }
}
