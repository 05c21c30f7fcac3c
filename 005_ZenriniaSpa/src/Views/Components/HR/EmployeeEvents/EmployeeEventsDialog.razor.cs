/*
 * Shows a modal window that lists one employee's events in a JavaScript-backed grid, with a nested
 * edit dialog for adding, copying and editing entries. Show stores the employee and makes the
 * window visible. The render that follows sets up the grid once, loads category labels from shared
 * state, initializes the view model and pushes its rows to the grid. Grid commands go to the view
 * model or open the edit dialog, and the view model's DataChanged event refreshes the grid.
 * Closing the window resets the view model and the setup flag, so the next Show builds everything
 * again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEvents;

public sealed class EmployeeEventsDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// True once the grid has been set up and loaded for the current visible period; it is cleared
    /// on hide so the next Show repeats the setup.
    /// </summary>
    private bool _gridRendered;
    private bool _isVisible;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private EmployeeEventsDialogViewModel ViewModel { get; set; } = null!;

    [Inject]
    private EmployeeEventsCategoriesSharedStateService EmployeeEventsCategoriesState { get; set; } = null!;

    /// <summary>
    /// Assignments that do not change the value are ignored; the setter is called both by Show and
    /// by the window's IsVisibleChanged callback.
    /// </summary>
    private bool IsVisible
    {
        get => _isVisible;
        set
        {
            if (_isVisible == value)
            {
                return;
            }

            _isVisible = value;
            if (!_isVisible)
            {
                // Hiding stops BuildRenderTree from emitting the grid, so the next Show renders a
                // new grid instance that must be set up again.
                _gridRendered = false;
                ViewModel.Reset();
            }
        }
    }

    private JsGridBase<EmployeeEventDataView>? JsGrid { get; set; }

    private EmployeeEventEditDialog? EditDialog { get; set; }

    /// <summary>
    /// Subscribed once for the component's lifetime and removed in Dispose.
    /// </summary>
    protected override void OnInitialized()
    {
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Setup waits for a render in which the dialog is visible, because JsGrid is only assigned
        // by the reference capture during that render.
        if (!IsVisible || _gridRendered)
        {
            return;
        }

        await SetupGridAsync();
        // Set before the data load is awaited, so renders triggered during the load skip the
        // setup.
        _gridRendered = true;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            // Filled before the view model loads and stored on a static member shared by all data
            // views, keyed by each category's value; ToDictionary throws on duplicate keys.
            EmployeeEventDataView.EmployeeEventsCategoryLabels = (await EmployeeEventsCategoriesState.GetEntitiesAsync())
                .ToValueLabels()
                .ToDictionary(o => o.Value!.Value, o => o.Label);

            await ViewModel.InitAsync();
        });

        // Runs after the wrapped load even if it failed, handing the grid whatever rows the view
        // model holds at that point.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
    }

    private void HandleEmployeeEventEditDialogClosed(DialogClosedResult result, EmployeeEvent2 eventEdited)
    {
        // A cancelled edit leaves the view model untouched; any other result adds or updates the
        // edited event.
        if (result == DialogClosedResult.Cancel)
        {
            return;
        }

        ViewModel.AddOrUpdateEmployeeEventAsync(eventEdited);
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        // Description gets 250px, the category 150px and Quantity 120px; every other field falls
        // back to 100px.
        args.Column.Width = args.Field.Name switch
        {
            nameof(EmployeeEvent2.Description) => "250px",
            nameof(EmployeeEvent2.IdEmployeeEventsCategory) => "150px",
            nameof(EmployeeEvent2.Quantity) => "120px",
            _ => "100px",
        };
    }

    /// <summary>
    /// Every branch runs inside RunAndCatch, so exceptions from the grid or view model are passed
    /// to the application state facade instead of leaving the handler.
    /// </summary>
    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        => AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                {
                    // Copy and Edit use the single selected row id, while Delete takes every
                    // selected id.
                    var id = JsGrid!.GetSingleSelectedId();
                    var entity = ViewModel.GetItemAsCopy(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Edit:
                {
                    var id = JsGrid!.GetSingleSelectedId();
                    var entity = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Add:
                {
                    var entity = ViewModel.GetNewItemForEdit();
                    // A new event is tied to the employee passed to Show, so Add assumes Show has
                    // already run.
                    entity.IdEmployee = ViewModel.Employee!.Id;
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Delete:
                {
                    var ids = JsGrid!.GetSelectedIds();
                    ViewModel.DeleteItems(ids);
                    break;
                }
                // Command types not listed here do nothing.
                default:
                    return;
            }
        });

    /// <summary>
    /// Every DataChanged replaces the grid contents with a fresh array of the view model's rows and
    /// requests a re-render.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Does nothing if the edit dialog reference has not been captured yet.
    /// </summary>
    private void OpenEditingWindow(EmployeeEvent2 entity)
        => EditDialog?.Show(entity);

    private async Task SetupGridAsync()
    {
        // Columns come from the static descriptor for the data view type; the callback sizes each
        // one as it is created.
        var td = TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeEventDataView>();
        await JsGrid!.SetupAsync(td, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// The employee is set before the window becomes visible so the title and the later load see
    /// it; StateHasChanged is needed because the call comes from outside this component.
    /// </summary>
    public void Show(Employee2 employee)
    {
        ViewModel.Employee = employee;
        IsVisible = true;
        StateHasChanged();
    }

    public void Dispose()
    {
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    /// <summary>
    /// While hidden nothing is rendered, including the edit dialog, so both child components are
    /// removed until the next Show.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-employee-events-dialog");
        builder.AddAttribute(3, "ShowClose", true);
        builder.AddAttribute(4, "ShowMaximize", true);
        builder.AddAttribute(5, "IsVisible", IsVisible);
        // Closing the window reports false here, which runs the IsVisible setter and its reset.
        builder.AddAttribute(6, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsVisible = value; }));
        builder.AddAttribute(7, "Title", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(8, DataStrings.EmployeeEvents);
            titleBuilder.AddContent(9, " - ");
            // Renders no text when no employee is set.
            titleBuilder.AddContent(10, ViewModel.Employee?.GetEntityDescription());
        }));
        builder.AddAttribute(11, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(12, "div");
            contentBuilder.AddAttribute(13, "class", "as-employee-events-dialog__grid-section as-grid__section");
            contentBuilder.AddMarkupContent(14, "<div class=\"as-employee-events-dialog__grid-header as-grid__header\"></div>");
            contentBuilder.OpenElement(15, "div");
            contentBuilder.AddAttribute(16, "class", "as-employee-events-dialog__grid-container as-grid__container");
            contentBuilder.OpenComponent<JsGridBase<EmployeeEventDataView>>(17);
            contentBuilder.AddAttribute(18, "GridId", "employee-events");
            contentBuilder.AddAttribute(19, "ShowDuplicateRowCommand", false);
            contentBuilder.AddAttribute(20, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            // The grid reference is assigned only after this render, which is why setup waits for
            // OnAfterRenderAsync.
            contentBuilder.AddComponentReferenceCapture(21, component => JsGrid = (JsGridBase<EmployeeEventDataView>)component);
            contentBuilder.CloseComponent();
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<EmployeeEventEditDialog>(22);
        builder.AddAttribute(23, "Closed", new Action<DialogClosedResult, EmployeeEvent2>(HandleEmployeeEventEditDialogClosed));
        builder.AddComponentReferenceCapture(24, component => EditDialog = (EmployeeEventEditDialog)component);
        builder.CloseComponent();
    }
}
