/*
 * Shows the customer list in a JavaScript-backed grid and sends grid commands to the view model
 * and the edit dialog. Initialization subscribes to the view model's DataChanged event and loads
 * data. A flag set after loading makes the next render set up the grid once and then fill it.
 * Later data changes refill the grid through the event handler. Dispose removes the subscription
 * and disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;

public sealed partial class CustomersComponent : IDisposable
{
    //--------------------------------------------------------------------------
    // Fields
    private bool _loadDataInGrid;

    //--------------------------------------------------------------------------
    // Internal Properties
    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private CustomersComponentViewModel ViewModel { get; set; }

    private JsGridBase<CustomerDataView> JsGrid { get; set; }

    private CustomerEditDialog EditDialog { get; set; }

    //--------------------------------------------------------------------------
    // Internal Methods
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag is cleared before the awaited setup, so renders that follow do not set up or
        // refill the grid again; columns are defined before any data is assigned.
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();

            // ToArray passes the grid a snapshot of the items at this moment.
            var items = ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(items, false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // This subscription is undone in Dispose, so the view model stops calling a disposed
        // component.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();

        // Set only after loading completes, so the first grid fill in OnAfterRenderAsync already
        // has the loaded data.
        _loadDataInGrid = true;
    }

    /// <summary>
    /// Carga los datos del módulo.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        var items = ViewModel.Data.DataItems.ToArray();
        // If the event fires before the grid exists, the refill is skipped; the first fill in
        // OnAfterRenderAsync supplies the data then.
        JsGrid?.SetDataSource(items, true);

        StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Maneja el evento CommandButtonClicked de la cuadrícula.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Every command runs inside the facade's RunAndCatch wrapper.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                {
                    // Copy and Edit act on the one selected row, while Delete below takes every
                    // selected id.
                    var id = JsGrid.GetSingleSelectedId();
                    var entity = ViewModel.GetItemAsCopy(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Edit:
                {
                    var id = JsGrid.GetSingleSelectedId();
                    var entity = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Add:
                {
                    var entity = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Delete:
                {
                    var ids = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(ids);
                    break;
                }
                default:
                    break;
            }
        });
    }

    /// <summary>
    /// Manejador del evento a cuando se ha creado la columna de la cuadrícula a partir de un campo.
    /// </summary>
    /// <param name="args">Parámetros del evento</param>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field keep their default settings.
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        // Only Id, Name and Closed get fixed widths (70px, 200px, 80px); any other field keeps the
        // grid's default width.
        switch (field.Name)
        {
            case nameof(Customer2.Id):
                column.Width = "70px";
                break;

            case nameof(Customer2.Closed):
                column.Width = "80px";
                break;

            case nameof(Customer2.Name):
                column.Width = "200px";
                break;
        }
    }

    /// <summary>
    /// The filter flag is set before the reload, so the reload uses the new value; a load failure
    /// is shown as an error toast instead of leaving this async void handler as an exception.
    /// </summary>
    private async void HandleShowClosedJobsCheckChanged(AsCheckBox sender, bool value)
    {
        ViewModel.ShowClosedCustomers = value;

        try
        {
            await ViewModel.LoadDataFromStateAsync();
        }
        catch
        {
            AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
        }
    }

    /// <summary>
    /// Abre la ventana de edición de un cliente.
    /// </summary>
    /// <param name="entity">Entidad del cliente.</param>
    private void OpenEditingWindow(Customer2 entity)
    {
        // If the dialog reference is null, nothing opens and no callback is registered.
        EditDialog?.Show(
            entity,
            (result, data) =>
            {
                //Si el usuario ha desmarcado que el cliente fuera cerrado y estamos mostrando los clientes cerrados no es posible borrar el registro directamente del grid.
                //Debemos recargarlo de la competencia.
                if (result == DialogClosedResult.Saved && data.Closed && ViewModel.ShowClosedCustomers == false)
                {
                    // For example, saving a customer with Closed set while closed customers are
                    // hidden removes its row by id; a cancel, or a save that leaves the customer
                    // open, changes nothing here.
                    ViewModel.RemoveDataItem(data.Id);
                }
            }
        );
    }

    /// <summary>
    /// Crea la definición de la cuadrícula del componente.
    /// </summary>
    private async Task SetupGridAsync()
    {
        // Grid columns come from the Customer2 table descriptor, and each column built from a
        // field passes through HandleGridBaseColumnFromFieldCreated for its width.
        var table = TableDescriptorsStaticCatalogue.GetTableDescriptor<Customer2>();
        await JsGrid.SetupAsync(
            table,
            HandleGridBaseColumnFromFieldCreated,
            setupOptions: null);
    }

    //--------------------------------------------------------------------------
    // Disposing events

    public void Dispose()
    {
        // The handler is removed first, so the view model cannot refill a grid that is being
        // disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
