/*
 * A Blazor component that lists users in a JS grid and edits them in a dialog. OnInitialized
 * starts the view model and subscribes to DataChanged. OnInitializedAsync then loads the data and,
 * on success, sets a flag. The next OnAfterRenderAsync sets up and fills the grid, because the
 * grid reference is captured only during rendering. Grid commands open the dialog or delete
 * through the view model. DataChanged refreshes the grid, and Dispose unsubscribes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Administration.Users;

public sealed class UsersComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once the first load succeeds, so the next render sets the grid up and fills it.
    /// </summary>
    private bool _loadDataInGrid = false;

    [Inject] private ILogger<UsersComponent> Logger { get; set; }
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private UsersComponentViewModel ViewModel { get; set; }
    private JsGridBase<UserDataView> JsGrid { get; set; }
    private UserEditDialog EditDialog { get; set; }


    #region Lifecyle

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // The flag is cleared before the await, so a render that happens during setup does not
            // run setup a second time.
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <summary>
    /// Errors from the initial load go to the application state facade instead of failing the
    /// component; a failed load leaves the grid unset.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
            () => ViewModel.LoadDataFromStateAsync()
        );
        _loadDataInGrid = exception == null;
    }

    #endregion


    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants, as Blazor's render diffing needs stable numbers.
        // The edit dialog sits outside the grid's div.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-users");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-users__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-users__grid-header as-grid__header\"></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-users__grid-container as-grid__container");
        builder.OpenComponent<JsGridBase<UserDataView>>(7);
        builder.AddAttribute(8, "GridId", "users");
        builder.AddAttribute(9, "CssClass", "as-users__grid");
        builder.AddAttribute(10, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        // JsGrid stays null until the first render fills it, which is why other handlers guard it
        // with ?.
        builder.AddComponentReferenceCapture(11, value => JsGrid = (JsGridBase<UserDataView>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenComponent<UserEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (UserEditDialog)value);
        builder.CloseComponent();
    }


    /// <summary>
    /// Any exception thrown by a command is passed to RunAndCatch. Copy passes the source user's id
    /// to the dialog, while Edit and Add do not.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args) => AppCommons.ApplicationStateFacade.RunAndCatch(() =>
    {
        switch (args.CommandType)
        {
            case GridCommandType.Copy:
                long idEntityForCopy = JsGrid.GetSingleSelectedId();
                OpenEditingWindow(
                    ViewModel.GetItemAsCopy(idEntityForCopy),
                    idEntityForCopy
                );
                break;

            case GridCommandType.Edit:
                long idEntityForEdit = JsGrid.GetSingleSelectedId();
                OpenEditingWindow(ViewModel.GetItemForEdit(idEntityForEdit));
                break;

            case GridCommandType.Add:
                OpenEditingWindow(ViewModel.GetNewItemForEdit());
                break;

            case GridCommandType.Delete:
                // Delete works on every selected row, while Copy and Edit use a single selected
                // id.
                long[] idsForDelete = JsGrid.GetSelectedIds();
                ViewModel.DeleteItems(idsForDelete);
                break;
        }
    });


    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field keep their width. Field columns get a width by name, with
        // 100px as the default.
        if (args.Field == null) return;
        FieldDescriptor field = args.Field;
        var gridColumn = args.Column;

        switch (field.Name)
        {
            case "Id":
                gridColumn.Width = "70px";
                break;
            case "Name":
                gridColumn.Width = "150px";
                break;
            case "Description":
                gridColumn.Width = "200px";
                break;
            default:
                gridColumn.Width = "100px";
                break;
        }
    }


    /// <summary>
    /// Runs on the view model's DataChanged event. It pushes the new items to the grid, and
    /// StateHasChanged makes the component render again.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// It is async void so the synchronous command handler can start the dialog without waiting.
    /// Errors after the first await would not reach RunAndCatch, so they are logged here.
    /// </summary>
    private async void OpenEditingWindow(User2 entity, long? idCopyFromUser = null)
    {
        try { await EditDialog.ShowAsync(entity, idCopyFromUser); }
        catch (Exception exception) { Logger.LogError(exception, "Error opening user editing dialog."); }
    }

    private async Task SetupGridAsync()
    {
        // The grid's columns come from the table descriptor for the view model's entity type.
        var rootTypeDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(
            rootTypeDescriptor,
            columnFromFieldCreatedCallback: HandleGridBaseColumnFromFieldCreated
        );
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into a disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
