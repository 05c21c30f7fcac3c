/*
 * Shows document rules in a JavaScript grid backed by a view model that loads its data from shared
 * application state. Loading happens in OnInitializedAsync, and only a successful load leads to
 * grid setup and filling in the next OnAfterRenderAsync, once the grid reference exists. Toolbar
 * commands either open the edit dialog with an entity from the view model or delete the selected
 * rows. The view model's DataChanged event pushes fresh rows into the grid; Dispose unsubscribes
 * from it.
 */
using System.Linq;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using Gallerio.Zenrinia.DomainModel.Docs;
using Gallerio.Zenrinia.Metadata;

using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentRules;

public sealed partial class DocumentRulesComponent : ComponentBase, IDisposable
{
    #region Atributos privados

    /// <summary>
    /// Set once the first load succeeds, so the grid is set up and filled in OnAfterRenderAsync; it
    /// is reset before the await so a render during setup does not repeat it.
    /// </summary>
    private bool _loadDataInGrid;

    #endregion

    #region Propiedades privadas

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private DocumentRulesComponentViewModel ViewModel { get; set; } = null!;

    #endregion
    #region Propiedades privadas de los componentes incrustados

    private JsGridBase<DocumentRuleDataView>? JsGrid { get; set; }

    private DocumentRuleEditDialog? EditDialog { get; set; }

    #endregion

    #region Eventos del ciclo de vida

    /// <summary>
    /// Runs after every render, but only does work once per successful load, because the flag is
    /// cleared before awaiting setup.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();

            // Passes an array snapshot of the current items, taken after the columns are in place.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Subscribed before loading starts, so a change raised during the load reaches the handler
        // while JsGrid is still null; the null-conditional there skips the grid.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // The facade hands back the caught exception, or null on success; on failure the flag
        // stays false and the grid is never set up.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
        _loadDataInGrid = exception == null;
    }

    #endregion

    #region Métodos privados

    /// <summary>
    /// Every command runs inside the facade's RunAndCatch; command types not listed in the switch
    /// do nothing.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade
            .RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;
                    case GridCommandType.Edit:
                        // Edit and Copy act on exactly one selected row, while Delete takes every
                        // selected id.
                        long idToEdit = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(idToEdit));
                        break;
                    case GridCommandType.Copy:
                        long idToCopy = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(idToCopy));
                        break;
                    case GridCommandType.Delete:
                        long[] ids = JsGrid!.GetSelectedIds();
                        ViewModel.DeleteItems(ids);
                        break;
                }
            });
    }

    /// <summary>
    /// Called for each column during grid setup; columns without a field descriptor, or with other
    /// field names, keep their default width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;
        switch (field.Name)
        {
            case nameof(DocumentRuleDataView.Id):
                column.Width = "70px";
                break;
            case nameof(DocumentRuleDataView.Name):
            case nameof(DocumentRuleDataView.RuleType):
                column.Width = "200px";
                break;
        }
    }

    /// <summary>
    /// Reloads the grid with a fresh snapshot and re-renders, so deletions and edits made through
    /// the view model show up.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());

        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(DocumentRule2 entity)
    {
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        // JsGrid! relies on the grid reference being set, which holds when this is called from
        // OnAfterRenderAsync.
        await JsGrid!.SetupAsync(table, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region IDisposable implementación

    public void Dispose()
    {
        // Detaches from the view model first, so later data changes no longer call back into this
        // disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion
}
