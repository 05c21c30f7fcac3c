/*
 * Lists access profiles in a grid and opens the edit dialog from grid commands. Initialization
 * hooks the view model's DataChanged event and loads the data through the application facade. On
 * success, a flag makes the next after-render set up the grid columns from the entity's table
 * descriptor and fill the grid. Later view model changes refill the grid and keep the selection.
 * Add, edit, copy and delete commands go to the view model and the dialog. Dispose unhooks the
 * event and disposes the grid.
 */
using JetBrains.Annotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;

public sealed class TmcAccessProfilesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set only when the initial load succeeds, and cleared again in OnAfterRenderAsync.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private TmcAccessProfilesComponentViewModel ViewModel { get; set; } = null!;
    [UsedImplicitly] private JsGridBase<TmcAccessProfileDataView> JsGrid { get; set; } = null!;
    [UsedImplicitly] private TmcAccessProfileEditDialog EditDialog { get; set; } = null!;

    #region ComponentBase methods

    /// <summary>
    /// The flag is set once the data is loaded and cleared here, so this grid setup happens once, on
    /// the first render after that, when JsGrid is bound.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();
            TmcAccessProfileDataView[]? allItems = ViewModel.Data.DataItems.ToArray();
            // The first fill does not keep a selection, unlike later refills from
            // HandleViewModelDataChanged.
            JsGrid?.SetDataSource(allItems, preserveSelection: false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // A null result means LoadDataFromStateAsync finished without an exception. On failure the
        // flag stays false, and nothing else sets it, so the grid is never set up while this
        // component lives.
        _loadDataInGrid = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync) is null;
    }

    #endregion

    #region Control Events

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Any exception thrown while handling a command is caught by the facade instead of leaving
        // the event handler.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;
                case GridCommandType.Edit:
                    // Edit works on the single selected row's id.
                    long idT = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetAccessProfileForEdit(idT));
                    break;
                case GridCommandType.Copy:
                    long idTCopy = JsGrid.GetSingleSelectedId();
                    Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile tmcAccessProfileCopy = ViewModel.GetAccessProfileAsCopy(idTCopy);
                    // The copy's Id is passed as the copy source. The dialog clears item ids only
                    // when the profile Id is 0 and this argument is non-null, so that step depends
                    // on the Id that GetAccessProfileAsCopy returns.
                    OpenEditingWindow(tmcAccessProfileCopy, tmcAccessProfileCopy.Id);
                    break;
                case GridCommandType.Delete:
                    long[] ids = JsGrid.GetSelectedIds();
                    // Delete hands every selected id to the view model, and no dialog opens.
                    ViewModel.DeleteItems(ids);
                    break;
            }
        });
    }

    private static void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns without a field descriptor keep their defaults. Only Id (70px) and Name (150px)
        // get a fixed width.
        if (args.Field == null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;
        switch (field.Name)
        {
            case nameof(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile.Id):
                column.Width = "70px";
                break;
            case nameof(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile.Name):
                column.Width = "150px";
                break;
        }
    }

    #endregion

    #region Private methods

    private Task HandleViewModelDataChanged()
    {
        // JsGrid is null until its reference is captured during the first render. Before that only
        // a re-render is requested.
        if (JsGrid != null)
        {
            TmcAccessProfileDataView[]? allItems = ViewModel.Data.DataItems.ToArray();  
            // Refills keep the user's current selection.
            JsGrid.SetDataSource(allItems, preserveSelection: true); 
        }
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile entity, long? idCopyFromTmcAccessProfile = null)
    {
        // No close callback is passed, so this component does not learn whether the dialog saved
        // or was cancelled.
        EditDialog?.Show(entity, idCopyFromTmcAccessProfile);
    }
    
    private async Task SetupGridAsync()
    {
        ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        // The grid calls HandleGridBaseColumnFromFieldCreated for each column it creates from the
        // descriptor.
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region Dispose

    public void Dispose()
    {
        // Unhooking stops the view model from calling into this component after disposal.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion

    #region RenderTree

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "as-tmc-access-profiles");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "as-tmc-access-profiles__grid-section as-grid__section");
        __builder.AddMarkupContent(4, "<div class=\"as-tmc-access-profiles__grid-header as-grid__header\"></div>\r\n        ");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "as-tmc-access-profiles__grid-container as-grid__container");
        __builder.OpenComponent<JsGridBase<TmcAccessProfileDataView>>(7);
        __builder.AddAttribute(8, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        __builder.AddAttribute(9, "GridId", "tmc-access-profiles");
        // The captured grid reference is used for setup, data filling and reading the selection.
        __builder.AddComponentReferenceCapture(10, __value =>
        {
            JsGrid = (JsGridBase<TmcAccessProfileDataView>)__value;
        });
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\r\n\r\n");
        // The dialog is always in the tree, but it renders nothing until Show is called on the
        // captured reference.
        __builder.OpenComponent<TmcAccessProfileEditDialog>(12);
        __builder.AddComponentReferenceCapture(13, __value =>
        {
            EditDialog = (TmcAccessProfileEditDialog)__value;
        });
        __builder.CloseComponent();
    }

    #endregion
}
