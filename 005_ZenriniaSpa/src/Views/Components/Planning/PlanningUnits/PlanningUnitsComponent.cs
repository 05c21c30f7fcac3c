/*
 * Shows planning units and employees side by side in a resizable split view, with a tree on the
 * left and an employee grid on the right. Picking a node in the tree reloads the grid, and the
 * grid's load filter keeps only employees of the selected planning unit. A functions button opens
 * a context menu just under itself. Each menu item opens a dialog, and on Saved it either moves
 * the selected employees to another planning unit or rewrites their availability hours. Handlers
 * rely on component references that are captured during rendering.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Companies.Employees;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.AvailabilityHours;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitSelection;
using DialogClosedResult = Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult;
using PlanningUnitsTree = Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitsTreeComponent.PlanningUnitsTree;
using UtilSimpleSerializer = Zenrinia.Commons.Util.UtilSimpleSerializer;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits;

public class PlanningUnitsComponent : ComponentBase
{
    /// <summary>
    /// The numeric values are stored as CommandType on each menu item and cast back in
    /// HandleFunctionsContextMenuClicked, so the values in SetupFunctionMenuItems and in the switch
    /// must stay in step.
    /// </summary>
    private enum FunctionsMenuItemType
    {
        None = 0, ChangePlanningUnit = 1, EditAvailabilityHours = 2
    }


    #region Private Properties

    /// <summary>
    /// Bound as Data of the functions context menu, and filled once in OnInitialized.
    /// </summary>
    private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

    #endregion


    #region Injected Properties

    [Inject] private ICommonsJsInterop JsInterop { get; set; } = null!;
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;
    [Inject] private IEmployeeRpc EmployeeRpc { get; set; } = null!;

    #endregion


    #region Private Fields

    /// <summary>
    /// These references are assigned by the reference captures in BuildRenderTree, so they stay
    /// null until the first render has completed.
    /// </summary>
    private PlanningUnitsTree? PlanningUnitsTree { get; set; }
    private EmployeesGridComponent? EmployeesGrid { get; set; }
    private TelerikContextMenu<ContextMenuItemModel>? FunctionsContextMenu { get; set; } = null!;
    private PlanningUnitSelectionDialog? PlanningUnitSelectionDialog { get; set; } = null!;
    private AvailabilityHoursEditDialog? AvailabilityHoursEditDialog { get; set; } = null!;

    #endregion


    #region Lifecycle Handlers

    protected override void OnInitialized()
    {
        base.OnInitialized();

        // Builds the menu items before the first render so the context menu receives populated
        // Data.
        SetupFunctionMenuItems();
    }

    #endregion Lifecycle Handlers


    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals that Blazor uses to diff successive renders. Keep
        // each number unique and tied to its source position rather than computing them.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-planning-units-component");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-planning-units-component__main-content");
        builder.OpenComponent<TelerikSplitter>(4);
        builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
        builder.AddAttribute(6, "Class", "overflow-auto");
        builder.AddAttribute(7, "SplitterPanes", (RenderFragment)(panesBuilder =>
        {
            panesBuilder.OpenComponent<SplitterPane>(8);
            // The tree pane starts at 350px and can be resized between 10px and half the splitter
            // width.
            panesBuilder.AddAttribute(9, "Size", "350px");
            panesBuilder.AddAttribute(10, "Min", "10px");
            panesBuilder.AddAttribute(11, "Max", "50%");
            panesBuilder.AddAttribute(12, "Class", "d-flex");
            panesBuilder.AddAttribute(13, "Resizable", true);
            panesBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(treeBuilder =>
            {
                treeBuilder.OpenComponent<PlanningUnitsTree>(15);
                treeBuilder.AddAttribute(16, "ShowCheckboxes", false);
                treeBuilder.AddAttribute(17, "ShowCompanyNode", true);
                treeBuilder.AddAttribute(18, "PlanningUnitContextMenuEnabled", true);
                // A tree selection change only triggers a grid reload. The actual filtering
                // happens in HandleCustomFilterOnLoad, which reads the tree's selection again.
                treeBuilder.AddAttribute(19, "SelectedItemsChanged", new Action<IEnumerable<object>>(HandleSelectedItemsChanged));
                treeBuilder.AddComponentReferenceCapture(20, value => PlanningUnitsTree = (PlanningUnitsTree)value);
                treeBuilder.CloseComponent();
            }));
            panesBuilder.CloseComponent();

            panesBuilder.OpenComponent<SplitterPane>(21);
            panesBuilder.AddAttribute(22, "Class", "d-flex");
            panesBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                gridBuilder.OpenComponent<EmployeesGridComponent>(24);
                gridBuilder.AddAttribute(25, "GridId", "employees-for-planning-units");
                gridBuilder.AddAttribute(26, "HideEditingToolBar", true);
                // Runs on every grid data load and narrows the loaded employees to the tree's
                // current planning unit.
                gridBuilder.AddAttribute(27, "CustomFilterOnLoad", new Action<OnLoadDataEventArgs<Employee2>>(HandleCustomFilterOnLoad));
                gridBuilder.AddAttribute(28, "CustomLeftToolBarAdditionalActions", (RenderFragment)(actionsBuilder =>
                {
                    actionsBuilder.OpenComponent<AsButton>(29);
                    // This Id must match the string passed to GetBoundingClientRect in
                    // HandleFunctionsButtonClicked, which uses it to position the menu.
                    actionsBuilder.AddAttribute(30, "Id", "as-planning-units-component__functions-button");
                    actionsBuilder.AddAttribute(31, "IconClass", "fas fa-bars");
                    actionsBuilder.AddAttribute(32, "CssClass", "as-planning-units-component__functions-button");
                    actionsBuilder.AddAttribute(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleFunctionsButtonClicked));
                    actionsBuilder.AddAttribute(34, "ChildContent", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.AddContent(35, MainStrings.PlanningUnitsComponent_ActivitiesButton);
                    }));
                    actionsBuilder.CloseComponent();
                }));
                gridBuilder.AddComponentReferenceCapture(36, value => EmployeesGrid = (EmployeesGridComponent)value);
                gridBuilder.CloseComponent();
            }));
            panesBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The context menu lives outside the splitter and is only shown programmatically from the
        // functions button handler.
        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(37);
        builder.AddAttribute(38, "Data", FunctionsMenuItems);
        builder.AddAttribute(39, "ImageUrlField", "IconImage");
        builder.AddAttribute(40, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandleFunctionsContextMenuClicked)));
        builder.AddComponentReferenceCapture(41, value => FunctionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();

        builder.OpenComponent<PlanningUnitSelectionDialog>(42);
        builder.AddComponentReferenceCapture(43, value => PlanningUnitSelectionDialog = (PlanningUnitSelectionDialog)value);
        builder.CloseComponent();

        builder.OpenComponent<AvailabilityHoursEditDialog>(44);
        builder.AddComponentReferenceCapture(45, value => AvailabilityHoursEditDialog = (AvailabilityHoursEditDialog)value);
        builder.CloseComponent();
    }

    #endregion Rendering


    #region Event Handlers

    private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
    {
        // Shows a toast and dispatches no operation when the grid reports an empty selection.
        if (EmployeesGrid?.GetIdSelectedEmployees()?.Any() == false)
        {
            AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectAtLeastOneEmployee);
            return;
        }

        // Maps the item's integer CommandType back to the enum. A value that no case handles falls
        // through to the default and does nothing.
        FunctionsMenuItemType operationType = (FunctionsMenuItemType)item.CommandType;

        switch (operationType)
        {
            case FunctionsMenuItemType.ChangePlanningUnit:
                ChangePlanningUnit();
                break;

            case FunctionsMenuItemType.EditAvailabilityHours:
                EditAvailabilityHours();
                break;

            case FunctionsMenuItemType.None:
            default:
                break;
        }
    }

    private void HandleFunctionsButtonClicked()
    {
        // Reads the button's on-screen rectangle through JS interop. The menu opens at the
        // button's bottom-left corner, so a button at Y=100 with Height=32 places the menu at
        // Y=132.
        BoundingClientRect boundingClientRect = JsInterop.GetBoundingClientRect("as-planning-units-component__functions-button");
        FunctionsContextMenu.ShowAsync(boundingClientRect.X, boundingClientRect.Y + boundingClientRect.Height);
    }

    private void HandleSelectedItemsChanged(IEnumerable<object> _)
    {
        // The grid reference is absent before the first render, so a tree event arriving earlier
        // is ignored.
        if (EmployeesGrid == null) { return; }
        EmployeesGrid.RequiredReloadData();
    }

    private void HandleCustomFilterOnLoad(OnLoadDataEventArgs<Employee2> args)
    {
        // If the tree has no planning unit selected, the loaded entities stay unfiltered.
        // Otherwise, with a selected id of 7, only employees whose IdPlanningUnit is 7 are kept.
        var idPlanningUnit = PlanningUnitsTree?.GetSelectedIdPlanningUnit();
        if (!idPlanningUnit.HasValue) { return; }
        args.Entities = args.Entities.Where(o => o.IdPlanningUnit == idPlanningUnit).ToArray();
    }

    #endregion


    #region Private Methods

    private async void EditAvailabilityHours()
    {
        // Checks the selection again, because this method reports an empty selection through a
        // dialog rather than a toast.
        var idEmployees = EmployeesGrid!.GetIdSelectedEmployees();
        if (!idEmployees.Any())
        {
            AppCommons.GlobalDialogsState.ShowInfo(AppStrings.SelectOneOrMoreRows);
            return;
        }

        // Loads every employee from shared state and keeps those whose Id is among the grid's
        // selected ids.
        var allEmployees = await EmployeesState.GetEntitiesAsync();
        var selectedEmployees = allEmployees.Where(o => idEmployees.Contains(o.Id)).ToArray();
        // When all selected employees share one exclusion-band string, Distinct leaves a single
        // value and the dialog opens pre-filled with it. When they differ, an empty string is
        // deserialized instead of any one employee's bands.
        var exclusionBands = selectedEmployees.Select(o => o.PlanningExclusionBands).Distinct().ToArray();
        var dictionary = UtilSimpleSerializer.DeserializeDaysTimeBands(exclusionBands.Length > 1 ? string.Empty : exclusionBands[0]);
        // The callback runs when the dialog closes. Any result other than Saved leaves the
        // employees untouched.
        AvailabilityHoursEditDialog?.Show(dictionary, async (result, ranges) =>
        {
            if (result != DialogClosedResult.Saved) { return; }

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // The same edited ranges are applied to every selected employee, and the employees
                // are saved one after another inside the processing wrapper.
                foreach (Employee2 employee in selectedEmployees)
                {
                    employee.SetPlanningExclusionBands(ranges);
                    await EmployeesState.SaveEntityAsync(employee);
                }
            });
        });
    }

    private void ChangePlanningUnit()
    {
        // The dialog reports its close result and the chosen planning unit id to this callback.
        PlanningUnitSelectionDialog?.Show(async (res, idPlanningUnit) =>
        {
            if (res != DialogClosedResult.Saved) { return; }

            // Selected ids are read when the dialog closes, not when it opened, so the assignment
            // reflects the selection at save time.
            var idEmployees = EmployeesGrid!.GetIdSelectedEmployees();

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Assigns all selected employees in one call, scoped to the current company from
                // the app context.
                await EmployeeRpc.AssignToPlanningUnitAsync(AppCommons.AppContext.IdCompany, idEmployees, idPlanningUnit);
                // Resets the shared employee state after the assignment, so the next load fetches
                // employees with their new planning unit.
                await EmployeesState.ResetStateAsync();
            });

            // Reloads the grid after the wrapped operation, which re-applies the tree filter so
            // the moved employees leave the current unit's view.
            EmployeesGrid.RequiredReloadData();
        });
    }

    private void SetupFunctionMenuItems()
    {
        // Each item's CommandType carries the enum value that the click handler switches on, and
        // its IconImage feeds the menu's ImageUrlField.
        var changePlanningUnitContextMenuItem = new ContextMenuItemModel
                                                {
                                                    CommandType = (int) FunctionsMenuItemType.ChangePlanningUnit,
                                                    IconImage = CommonsIcons.Switch16,
                                                    Text = MainStrings.PlanningUnitsFunctionsMenuItemType_ChangePlanningUnit
                                                };
        var availabilityHoursContextMenuItem = new ContextMenuItemModel
                                               {
                                                   CommandType = (int) FunctionsMenuItemType.EditAvailabilityHours,
                                                   IconImage = CommonsIcons.Calendar16,
                                                   Text = MainStrings.PlanningUnitsFunctionsMenuItemType_EditAvailabilityHours
                                               };

        var menuItems = new List<ContextMenuItemModel> { changePlanningUnitContextMenuItem, availabilityHoursContextMenuItem };
        // Stores the items as an array in FunctionsMenuItems, which is the collection the context
        // menu is bound to when it renders.
        FunctionsMenuItems = menuItems.Where(o => o != null).Select(o => o).ToArray();
    }

    #endregion Private Methods
}
