/*
 * Shows one employee's due dates in a modal window that holds a JS grid, with a child dialog for
 * editing. Show stores the employee and makes the window visible. The first render after that sets
 * up the grid, loads the due-date type labels, initialises the view model and pushes its items
 * into the grid. Grid command buttons open the edit dialog or delete the selected items. Saves
 * from the edit dialog go to the view model, and its DataChanged event refreshes the grid. Hiding
 * the window resets the view model and the grid flag, so the next Show rebuilds everything.
 */
namespace Zenrinia.Spa.Views.Components.HR.DueDates;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Describes an EmployeeDueDatesDialog component
/// </summary>
public sealed class EmployeeDueDatesDialog : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; }
    [Inject]
    private EmployeeDueDatesDialogViewModel ViewModel { get; set; }
    [Inject]
    private DueDateTypesSharedStateService DueDateTypesState { get; set; }

    private bool _gridRendered;
    private bool _isVisible;
    /// <summary>
    /// The setter ignores repeated values. Only the change to hidden clears _gridRendered and
    /// resets the view model, which lets the next Show run the full setup again.
    /// </summary>
    private bool IsVisible
    {
        get { return _isVisible; }
        set
        {
            if (_isVisible == value)
                return;

            _isVisible = value;
            if (!_isVisible)
            {
                _gridRendered = false;
                ViewModel.Reset();
            }
        }
    }

    private Views.Bases.JsGrid.JsGridBase<DueDateDataView> JsGrid { get; set; }
    private EmployeeDueDateEditDialog EditDialog { get; set; }

    // methods

    /// <summary>
    /// For internal use
    /// </summary>
    protected override void OnInitialized()
    {
        // viewmodel
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    /// <summary>
    /// For internal use
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // This work runs after render because JsGrid is only assigned by the reference capture in
        // BuildRenderTree, and that renders the grid only while the window is visible.
        if (IsVisible && !_gridRendered)
        {
            await SetupGridAsync();
            // The flag is set before the loading awaits, so re-renders that happen while data is
            // loading do not repeat the setup.
            _gridRendered = true;

            // Loading runs through the facade as a LoadingData operation and its result is
            // discarded. The grid is given the view model's items once the call returns.
            _ = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var dueDateTypes = await DueDateTypesState.GetEntitiesAsync();
                // The labels are stored in a static property, so every DueDateDataView shares
                // them. They are keyed by each value label's Value.
                DueDateDataView.DueDateTypeLabels = dueDateTypes.ToValueLabels().ToDictionary(o => o.Value.Value, o => o.Label);
                await ViewModel.InitAsync();
            });

            // set datasource
            var initialData = ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(initialData, false);
        }
    }

    /// <summary>
    /// Handles the OnClosed event on the editing dialog
    /// </summary>
    private void HandleEmployeeDueDateEditDialogClosed(DialogClosedResult result, Gallerio.Zenrinia.DomainModel.HR.DueDate dueDateEdited)
    {
        // A cancelled dialog changes nothing. Any other close result passes the edited entity to
        // the view model.
        if (result == DialogClosedResult.Cancel)
            return;

        // The save task is not awaited here. The grid picks up the change through the view model's
        // DataChanged handler.
        _ = ViewModel.AddOrUpdateEmployeeDueDateAsync(dueDateEdited);
    }

    /// <summary>
    /// Handles the OnColumnFromFieldCreated event on the list
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
            return;

        // Widths are chosen by field name: Description gets 250px, IdDueDateType 200px, and any
        // other field, such as ExpiryDate, 100px.
        args.Column.Width = args.Field.Name switch
        {
            nameof(DueDateDataView.Description) => "250px",
            nameof(DueDateDataView.IdDueDateType) => "200px",
            _ => "100px",
        };
    }

    /// <summary>
    /// Handles the Click event on the buttons
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Each command runs inside the facade's RunAndCatch wrapper.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case Bases.Grid.GridCommandType.Add:
                    var newEntity = ViewModel.GetNewItemForEdit();
                    // A new item is bound to the employee passed to Show.
                    newEntity.IdEmployee = ViewModel.Employee.Id;
                    OpenEditingWindow(newEntity);
                    break;
                case Bases.Grid.GridCommandType.Copy:
                    // Copy and Edit act on a single selected row, while Delete takes every
                    // selected id.
                    long selectedId2 = JsGrid.GetSingleSelectedId();
                    var selected2 = ViewModel.GetItemAsCopy(selectedId2);
                    OpenEditingWindow(selected2);
                    break;
                case Bases.Grid.GridCommandType.Edit:
                    long selectedId = JsGrid.GetSingleSelectedId();
                    var selected = ViewModel.GetItemForEdit(selectedId);
                    OpenEditingWindow(selected);
                    break;
                case Bases.Grid.GridCommandType.Delete:
                    var selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break;
                default: break;
            }
        });
    }

    /// <summary>
    /// Handles the datachanged event on the view model
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        // JsGrid is null before the grid's first visible render. StateHasChanged still runs in
        // that case.
        if (JsGrid is not null)
        {
            var data = ViewModel.Data.DataItems.ToArray();
            JsGrid.SetDataSource(data, true);
        }

        StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Opens the editing window for an item
    /// </summary>
    private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.HR.DueDate entity)
    {
        // If the edit dialog has not yet been captured, nothing opens. The two extra arguments are
        // passed as their defaults.
        EditDialog?.Show(entity, default, default);
    }

    /// <summary>
    /// Sets up the grid
    /// </summary>
    private async Task SetupGridAsync()
    {
        // The column callback is handed to SetupAsync so that widths are set as each column is
        // created from a field.
        var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<DueDateDataView>();
        await JsGrid.SetupAsync(descriptor, new ColumnFromFieldCreatedDelegate(HandleGridBaseColumnFromFieldCreated));
    }


    /// <summary>
    /// Shows the component
    /// </summary>
    public void Show(Gallerio.Zenrinia.DomainModel.Companies.Employee2 employee)
    {
        // The employee is set before visibility so that the title and later loading see the new
        // employee.
        ViewModel.Employee = employee;
        IsVisible = true;

        StateHasChanged();
    }

    /// <summary>
    /// For internal use
    /// </summary>
    public void Dispose()
    {
        // Unsubscribing stops view model events from reaching a disposed component.
        this.JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    /// <summary>
    /// Renders the dialog window and the editing dialog
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, neither the window, the grid nor the edit dialog is rendered.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-employee-due-dates-dialog");
        builder.AddAttribute(3, "ShowClose", true);
        builder.AddAttribute(4, "ShowMaximize", true);
        builder.AddAttribute(5, "IsVisible", IsVisible);
        // Closing the window through its own controls writes false back into IsVisible, which
        // triggers the reset in the setter.
        builder.AddAttribute(6, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
        builder.AddAttribute(7, "Title", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(8, DataStrings.EmployeeDueDates);
            titleBuilder.AddContent(9, " - ");
            titleBuilder.AddContent(10, ViewModel.Employee?.GetEntityDescription());
        }));
        builder.AddAttribute(11, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(12, "div");
            contentBuilder.AddAttribute(13, "class", "as-employee-due-dates-dialog__grid-section as-grid__section");
            contentBuilder.AddMarkupContent(14, "<div class=\"as-employee-due-dates-dialog__grid-header as-grid__header\"></div>");
            contentBuilder.OpenElement(15, "div");
            contentBuilder.AddAttribute(16, "class", "as-employee-due-dates-dialog__grid-container as-grid__container");
            contentBuilder.OpenComponent<Views.Bases.JsGrid.JsGridBase<DueDateDataView>>(17);
            contentBuilder.AddAttribute(18, "GridId", "employee-due-dates");
            contentBuilder.AddAttribute(19, "ShowDuplicateRowCommand", false);
            contentBuilder.AddAttribute(20, "CommandButtonClicked", HandleCommandButtonClicked);
            // The captured grid is the one used by setup, data refresh and the command handlers.
            contentBuilder.AddComponentReferenceCapture(21, value => JsGrid = (Views.Bases.JsGrid.JsGridBase<DueDateDataView>)value);
            contentBuilder.CloseComponent();
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
        }));
        builder.CloseComponent();

        // The edit dialog sits beside the window and exists only while the window is visible.
        builder.OpenComponent<EmployeeDueDateEditDialog>(22);
        builder.AddAttribute(23, "Closed", HandleEmployeeDueDateEditDialogClosed);
        builder.AddComponentReferenceCapture(24, value => EditDialog = (EmployeeDueDateEditDialog)value);
        builder.CloseComponent();
    }
}
