/*
 * Shows job types in a JsGrid, with an edit dialog beside it; both are built in code and captured
 * by reference. The injected view model is initialized and subscribed in OnInitialized, then loads
 * from shared state in OnInitializedAsync. The first render after that configures the grid columns
 * and pushes the items. Later DataChanged events push the data again and re-render. Grid command
 * buttons open the dialog for edit, copy or add, or delete the selected rows, and Dispose
 * unsubscribes and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;

/// <summary>
/// Component where Job types data is shown and edited using JsGrid.
/// </summary>
public sealed class JobTypesComponent : ComponentBase, IDisposable
{
    #region Fields

    /// <summary>
    /// Raised once the data has loaded, so the next render, when the grid reference exists,
    /// configures and fills the grid exactly once.
    /// </summary>
    private bool _loadDataInGrid;

    #endregion

    #region Component properties

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    /// <summary>
    /// The view model bound to this page view.
    /// </summary>
    [Inject]
    private JobTypesComponentViewModel ViewModel { get; set; } = null!;

    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it is null until the first render
    /// has happened.
    /// </summary>
    private JsGridBase<JobTypeDataView> JsGrid { get; set; } = null!;

    private JobTypeEditDialog EditDialog { get; set; } = null!;

    #endregion

    #region Events handlers

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Grid setup waits for a render because JsGrid is only captured then; the flag is cleared
        // before awaiting so renders during setup do not repeat it.
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;

            // Configura la grilla.
            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // Inicializa el view model asignado a esta vista.
        ViewModel.Init();

        // Asigna el delegate que se ejecuta cuando el view model ha cambiado alguno de los datos que expone.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();

        // Raised only after loading, so the grid is never filled before the view model holds data.
        _loadDataInGrid = true;
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// The null check covers data changes raised before the grid reference is captured; the work is
    /// synchronous, so a completed task is returned.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(
            () =>
            {
                // Edit and Copy act on a single selected row through GetSingleSelectedId, while
                // Delete takes every selected id.
                switch (args.CommandType)
                {
                    case GridCommandType.Edit:
                        var idForEdit = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(idForEdit));

                        break;

                    case GridCommandType.Copy:
                        var idForCopy = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(idForCopy));

                        break;

                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());

                        break;

                    case GridCommandType.Delete:
                        var ids = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(ids);

                        break;
                }
            });
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field are left as they are.
        if (null == args.Field)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        // Only the Id and Name columns get fixed widths; any other field's column is not changed
        // here.
        switch (field.Name)
        {
            case nameof(JobType2.Id):
                column.Width = "70px";
                break;
            case nameof(JobType2.Name):
                column.Width = "200px";
                break;
        }
    }

    #endregion

    #region Private methods

    private void OpenEditingWindow(JobType2 entity)
    {
        // Before the dialog reference is captured, this call does nothing.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // The column layout comes from the JobType2 table descriptor, and the callback adjusts the
        // widths as each column is created.
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<JobType2>();

        await JsGrid.SetupAsync(
            tableDescriptor,
            HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-job-types");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-job-types__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-job-types__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-job-types__grid-container as-grid__container");

        // Sequence numbers 0 to 12 are fixed render tree positions; keep them constant and unique
        // when adding elements.
        builder.OpenComponent<JsGridBase<JobTypeDataView>>(7);
        builder.AddAttribute(8, "GridId", "job-types");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<JobTypeDataView>)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The dialog is rendered as a sibling of the outer div, not inside the grid section.
        builder.OpenComponent<JobTypeEditDialog>(11);
        builder.AddComponentReferenceCapture(12, component => EditDialog = (JobTypeEditDialog)component);
        builder.CloseComponent();
    }

    #endregion

    #region Implementation of IDisposable

    /// <inheritdoc />
    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into a disposed component and its
        // grid.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion
}
