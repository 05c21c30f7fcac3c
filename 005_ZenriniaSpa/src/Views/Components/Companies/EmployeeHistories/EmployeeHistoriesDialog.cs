/*
 * Shows an employee's change history in a modal window with a read-only grid. Show first loads
 * user names into the static label dictionary on EmployeeHistoryDataView, then fetches the
 * histories by RPC, sorts them by change time and builds the title. It then clears the two grid
 * flags and makes the window visible. The render that follows creates the grid and captures its
 * reference, and OnAfterRenderAsync then sets up its columns and fills it once per opening.
 * Closing empties the rows and hides the window, which drops the grid from the render tree.
 */
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.EmployeeHistory;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeHistories;

public class EmployeeHistoriesDialog : ComponentBase {

    [Inject]
    private IEmployeeHistoryRpc EmployeeHistoryRpc { get; set; }

    [Inject]
    private UsersSharedStateService UsersState { get; set; }


    private EmployeeHistoriesDialogModel Model { get; set; } = new EmployeeHistoriesDialogModel();


    /// <summary>
    /// Cleared by Show, so the grid created for each opening gets its columns set up again.
    /// </summary>
    private bool _gridInitialized = false;

    /// <summary>
    /// Cleared by Show, so each opening pushes the freshly loaded rows into the grid exactly once.
    /// </summary>
    private bool _dataLoaded = false;




    private bool IsVisible { get; set; } = false;

    private Bases.JsGrid.JsGridBase<EmployeeHistoryDataView> JsGrid { get; set; }



    /// <summary>
    /// JsGrid stays null until a visible render has captured the grid, so nothing happens while the
    /// dialog is hidden. Setup is awaited before the data source is set, because the rows need the
    /// configured columns.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender) {
        base.OnAfterRender(firstRender);
        if (JsGrid is not null) {
            if (!this._gridInitialized) {
                this._gridInitialized = true;
                await SetupGridAsync();
            }
            if (!this._dataLoaded) {
                _dataLoaded = true;
                JsGrid.SetDataSource(Model.EmployeeHistories.ToArray());
            }
        }
    }

    /// <summary>
    /// Widths depend on the field name, for example "hiringDate" gives 140px and any unlisted field
    /// gives 150px. A column without a field keeps the grid's default width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {
        if (args.Field is null) {
            return;
        }
        var field = args.Field;
        var column = args.Column;
        column.Width =
            field.Name switch {
                "id" => "70px",
                "badge1" or "code" => "100px",
                "dismissalDate" or "hiringDate" => "140px",
                "firstName" or "lastName" => "200px",
                _ => "150px"
            };
    }

    /// <summary>
    /// Emptying the rows means a hidden dialog holds no stale history, and the re-render removes
    /// the window and its grid.
    /// </summary>
    private void OnCloseButtonClick() {
        Model.EmployeeHistories = Enumerable.Empty<EmployeeHistoryDataView>();
        IsVisible = false;
        StateHasChanged();
    }

    private async Task SetupGridAsync() {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeHistoryDataView>();
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// UsersLabels is static, so this replaces the id-to-name map that every history view reads.
    /// ToDictionary throws if two users share an Id.
    /// </summary>
    private async Task LoadUsersAsync() {
        EmployeeHistoryDataView.UsersLabels =
            (await UsersState.GetEntitiesAsync())
            .ToDictionary(o => o.Id, o => o.Name);
    }

    private async Task LoadCollectionsAsync() {
        await LoadUsersAsync();
    }

    private async Task LoadModelDataAsync(Employee2 employee) {
        await LoadCollectionsAsync();

        var histories = await EmployeeHistoryRpc.GetEmployeeHistoriesAsync(employee.Id);
        // Rows are shown oldest first, and ToArray copies them once so the grid and later reads
        // don't enumerate the RPC result again.
        Model.EmployeeHistories = histories.OrderBy(o => o.ChangedDateTime).Select(o => new EmployeeHistoryDataView(o)).ToArray();
        // For an employee with Id 42 the title becomes the localized title followed by " - ", the
        // last-first name and " [42]".
        Model.Title = MainStrings.EmployeeHistoriesDialog_Title + $" - {employee.GetLastFirstName()} [{employee.Id}]";
    }

    /// <summary>
    /// Callers can't await this method, because it returns at the first await and the window
    /// appears only once loading finishes. The flags are reset after the load, so the next render
    /// starts a fresh grid with the new rows.
    /// </summary>
    public async void Show(Gallerio.Zenrinia.DomainModel.Companies.Employee2 employee) {
        await LoadModelDataAsync(employee);
        _dataLoaded = false;
        _gridInitialized = false;
        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Nothing is rendered while hidden, so the window and grid exist only between Show and close.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        if (IsVisible) {
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "ShowMaximize", true);
            builder.AddAttribute(3, "ShowClose", true);
            builder.AddAttribute(4, "CssClass", "as-employee-histories-dialog");
            builder.AddAttribute(5, "IsVisible", IsVisible);
            builder.AddAttribute(6, "Title", (RenderFragment)(titleBuilder => {
                titleBuilder.AddContent(7, Model.Title);
            }));
            builder.AddAttribute(8, "Content", (RenderFragment)(contentBuilder => {
                contentBuilder.OpenElement(9, "div");
                contentBuilder.AddAttribute(10, "class", "as-employee-histories-dialog__grid-container as-grid__container");
                contentBuilder.OpenComponent<Bases.JsGrid.JsGridBase<EmployeeHistoryDataView>>(11);
                contentBuilder.AddAttribute(12, "HideEditingToolBar", true);
                contentBuilder.AddAttribute(13, "GridId", "employee-histories");
                // This captured reference is what OnAfterRenderAsync needs to set up and fill the
                // grid.
                contentBuilder.AddComponentReferenceCapture(14, value => JsGrid = (Bases.JsGrid.JsGridBase<EmployeeHistoryDataView>)value);
                contentBuilder.CloseComponent();
                contentBuilder.CloseElement();
                contentBuilder.OpenComponent<DefaultWindowButtons>(16);
                contentBuilder.AddAttribute(17, "OkButtonVisible", false);
                // The OK button is hidden, so Cancel is the only way to close the window.
                contentBuilder.AddAttribute(18, "OnClickCancel", EventCallback.Factory.Create(this, new Action(OnCloseButtonClick)));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
