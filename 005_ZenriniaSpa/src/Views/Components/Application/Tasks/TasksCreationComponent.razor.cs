/*
 * Hosts a task-creation screen: a panel bar menu of export, print and processing actions sits
 * beside an employee grid, and the chosen action's component is shown below through
 * DynamicComponent. A menu click first blanks the action area, maps the item to a
 * TaskCreationAction through the view model, and runs that action's handler from a lookup built in
 * the constructor. Each handler reads the grid's selected employee ids, stores the next component
 * type and its parameters in fields, and returns whether loading should go ahead. On success a 200
 * ms timer starts, and its elapsed handler moves the stored component into the rendered area.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Telerik.PanelBar;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.Application.TasksCreationComponent;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;
using Zenrinia.Spa.Views.Components.Companies.Employees;

namespace Zenrinia.Spa.Views.Components.Application.Tasks
{
    /// <summary>
    /// <see cref="TasksCreationComponent"/> component.
    /// This component creates tasks to export, print or process data.
    /// </summary>
    [Authorize]
    public sealed class TasksCreationComponent : ComponentBase
    {
        public TasksCreationComponent()
        {
            // Built here rather than in a field initializer, because the dictionary values are
            // instance methods and C# field initializers cannot refer to this.
            _actionsByTaskCreationAction = BuildActionsHandlersDictionary();
        }

        [Inject]
        private IAppCommonsService Commons { get; set; } = null!;

        [Inject]
        private TasksCreationComponentViewModel ViewModel { get; set; } = null!;
        /// <summary>
        /// Set by the component reference capture in BuildRenderTree, so it is null until the grid
        /// has rendered once; GetEmployeesSelected allows for that.
        /// </summary>
        private EmployeesGridComponent? EmployeesGrid { get; set; }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // HandleTimerElapsed is the only step that moves a queued action component into view,
            // so without this subscription no action would ever appear.
            _timer.Elapsed += HandleTimerElapsed;
        }

        protected override async Task OnInitializedAsync()
        {
            // Runs the view model's async initialization through the application state facade,
            // tagged as a LoadingData operation.
            await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
                async () =>
                {
                    await ViewModel.InitAsync();
                });
        }

        private void HandleTimerElapsed()
        {
            // Acts only when a handler has queued a component; any other tick just rerenders.
            if (_timerOperation == TimerOperation.LoadDynamicComponent && _nextComponentToLoad != null)
            {
                CurrentActionComponent = _nextComponentToLoad ?? typeof(Zenrinia.Spa.Views.Components.EmptyComponent);
                CurrentActionComponentParameters = _nextComponentToLoad == null ? new Dictionary<string, object>() : _nextComponentParameters;
                // Clearing the queued type and the operation means a later tick with no new click
                // does not load the same component again.
                _nextComponentToLoad = null;
                _timerOperation = TimerOperation.None;
            }

            StateHasChanged();
        }

        private void HandlePanelBarItemClick(Telerik.Blazor.Components.PanelBarItemClickEventArgs args)
        {
            // Clicks on items of any other type are ignored and leave the action area as it is.
            if (args.Item is not CustomPanelBarItem customPanelBarItem)
            {
                return;
            }

            // The area is blanked before the handler runs, so a failed handler (for example, with
            // no employees selected) leaves nothing shown. Because the click's own rerender shows
            // EmptyComponent first, the later swap builds a fresh instance even when the same
            // action is picked twice.
            CurrentActionComponent = typeof(Zenrinia.Spa.Views.Components.EmptyComponent);
            CurrentActionComponentParameters = new Dictionary<string, object>();

            TaskCreationAction taskCreationAction = ViewModel.GetItemOperation(customPanelBarItem);
            // If an action has no entry in the lookup, or its handler returns false, no timer
            // starts and nothing new is loaded.
            if (_actionsByTaskCreationAction.TryGetValue(taskCreationAction, out Func<bool>? action) && action.Invoke())
            {
                // Marks the pending work so the next elapsed tick performs the swap, which runs
                // 200 ms after the click's rerender.
                _timerOperation = TimerOperation.LoadDynamicComponent;
                _timer.StartOrReset();
            }
        }

        private Dictionary<TaskCreationAction, Func<bool>> BuildActionsHandlersDictionary()
        {
            return new Dictionary<TaskCreationAction, Func<bool>>
            {
                { TaskCreationAction.Export_PayFile, Export_PayFile },
                { TaskCreationAction.Export_WeeklyReport, Export_WeeklyReport },
                { TaskCreationAction.Print_AccessesReport, Print_AccessesReport },
                { TaskCreationAction.Print_AnomaliesReport, Print_Anomalies },
                { TaskCreationAction.Print_AttendancesReport, Print_AttendancesReport },
                { TaskCreationAction.Print_TimesheetDay, Print_TimesheetDay },
                { TaskCreationAction.Print_TimesheetMonth, Print_TimesheetMonth },
                { TaskCreationAction.Print_TimesheetWeek, Print_TimesheetWeek },
                { TaskCreationAction.Print_YearlyHoursTotals, Print_YearlyHoursTotals },
                { TaskCreationAction.Processing_Compute, Processing_Compute },
                { TaskCreationAction.Processing_Recalculate, Processing_Recalculate }
            };
        }

        /// <summary>
        /// Returns the grid's selected employee ids, or an empty sequence when the grid is not yet
        /// captured or reports no selection. The flag only controls whether the grid shows a toast
        /// when nothing is selected.
        /// </summary>
        private IEnumerable<long> GetEmployeesSelected(bool showToastIfNone)
        {
            IEnumerable<long>? idEmployees = null;
            // With no grid reference the call is skipped and idEmployees stays null, which the
            // next line turns into an empty sequence.
            EmployeesGrid?.TryGetEmployeesSelectedOrShowToast(out idEmployees, showToastIfNone);
            return idEmployees ?? Enumerable.Empty<long>();
        }

        /// <summary>
        /// Needs at least one selected employee. The ids go to the export component as
        /// IncludeOnlyIdEmployees, so the export is limited to them.
        /// </summary>
        private bool Export_PayFile()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionExportPayExportComponent);
            // Keys come from nameof, so each key matches the target component's parameter property
            // name as DynamicComponent requires. A key that names no parameter of that type makes
            // the render fail.
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionExportPayExportComponent.IncludeOnlyIdEmployees), idEmployees }
            };

            return true;
        }

        /// <summary>
        /// Needs no employee selection, so it always succeeds and passes no parameters.
        /// </summary>
        private bool Export_WeeklyReport()
        {
            _nextComponentToLoad = typeof(ActionExportWeeklyReportComponent);
            _nextComponentParameters = new Dictionary<string, object>();

            return true;
        }

        /// <summary>
        /// Like the other selection-bound handlers, it returns false after the grid's toast when no
        /// employee is selected.
        /// </summary>
        private bool Print_AccessesReport()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionPrintAccessesReportComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintAccessesReportComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        private bool Print_Anomalies()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionPrintAnomaliesReportComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintAnomaliesReportComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        private bool Print_AttendancesReport()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionPrintAttendancesReportComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintAttendancesReportComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        /// <summary>
        /// The timesheet handlers suppress the toast and never fail, so an empty id list can reach
        /// the print component. For example, with zero rows selected, IdEmployees is passed as an
        /// empty sequence.
        /// </summary>
        private bool Print_TimesheetMonth()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: false);
            _nextComponentToLoad = typeof(ActionPrintTimesheetMonthComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintTimesheetMonthComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        private bool Print_TimesheetWeek()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: false);
            _nextComponentToLoad = typeof(ActionPrintTimesheetWeekComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintTimesheetWeekComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        private bool Print_TimesheetDay()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: false);
            _nextComponentToLoad = typeof(ActionPrintTimesheetDayComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintTimesheetDayComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        /// <summary>
        /// Requires a selection; otherwise the click ends with only the blank action area shown.
        /// </summary>
        private bool Print_YearlyHoursTotals()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionPrintYearlyHoursTotalsComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionPrintYearlyHoursTotalsComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        /// <summary>
        /// The processing actions follow the same rule: with no selection they return false and
        /// start no timer.
        /// </summary>
        private bool Processing_Compute()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionProcessingComputeComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionProcessingComputeComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        private bool Processing_Recalculate()
        {
            IEnumerable<long> idEmployees = GetEmployeesSelected(showToastIfNone: true);
            if (!idEmployees.Any())
            {
                return false;
            }

            _nextComponentToLoad = typeof(ActionProcessingRecalculateComponent);
            _nextComponentParameters = new Dictionary<string, object>
            {
                { nameof(ActionProcessingRecalculateComponent.IdEmployees), idEmployees }
            };

            return true;
        }

        /// <summary>
        /// Hand-written render tree. Sequence numbers are fixed literals per source position, which
        /// Blazor's diffing relies on, so they must stay unique and unchanged when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikSplitter>(0);
            builder.AddAttribute(1, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(2, "Class", "overflow-auto");
            // The left pane holds the menu and can be resized between 10px and half the width,
            // starting at 250px; the right pane holds the grid.
            builder.AddAttribute(3, "SplitterPanes", (RenderFragment)(panesBuilder =>
            {
                panesBuilder.OpenComponent<SplitterPane>(4);
                panesBuilder.AddAttribute(5, "Size", "250px");
                panesBuilder.AddAttribute(6, "Min", "10px");
                panesBuilder.AddAttribute(7, "Max", "50%");
                panesBuilder.AddAttribute(8, "Class", "d-flex");
                panesBuilder.AddAttribute(9, "Resizable", true);
                panesBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(menuBuilder =>
                {
                    menuBuilder.OpenElement(11, "div");
                    menuBuilder.AddAttribute(12, "class", "as-tasks-creation-component__menu-container");
                    menuBuilder.OpenComponent<TelerikPanelBar>(13);
                    // The menu data and expanded state come from the view model, so they survive
                    // rerenders of this component.
                    menuBuilder.AddAttribute(14, "Data", ViewModel.MenuItems);
                    menuBuilder.AddAttribute(15, "OnItemClick",
                        EventCallback.Factory.Create<PanelBarItemClickEventArgs>(this, HandlePanelBarItemClick));
                    menuBuilder.AddAttribute(16, "ExpandedItems", ViewModel.ExpandedMenuItems);
                    // Writes the panel bar's expansion changes back into the view model, giving a
                    // two-way binding by hand.
                    menuBuilder.AddAttribute(17, "ExpandedItemsChanged",
                        EventCallback.Factory.Create<IEnumerable<object>>(this, value => ViewModel.ExpandedMenuItems = value));
                    menuBuilder.AddAttribute(18, "PanelBarBindings", (RenderFragment)(_ => { }));
                    menuBuilder.CloseComponent();
                    menuBuilder.CloseElement();
                }));
                panesBuilder.CloseComponent();
                panesBuilder.AddMarkupContent(19, "\r\n        ");
                panesBuilder.OpenComponent<SplitterPane>(20);
                panesBuilder.AddAttribute(21, "Class", "as-employees__grid-pane");
                panesBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(gridBuilder =>
                {
                    gridBuilder.OpenComponent<EmployeesGridComponent>(23);
                    gridBuilder.AddAttribute(24, "GridId", "employees-for-tasks-creation");
                    gridBuilder.AddAttribute(25, "HideEditingToolBar", true);
                    // Stores the grid instance for GetEmployeesSelected. The assignment happens
                    // only after the grid is rendered.
                    gridBuilder.AddComponentReferenceCapture(26, component => EmployeesGrid = (EmployeesGridComponent)component);
                    gridBuilder.CloseComponent();
                }));
                panesBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n\r\n");
            // Renders whatever type and parameters the timer handler last set. At first render
            // this is EmptyComponent with no parameters.
            builder.OpenComponent<DynamicComponent>(28);
            builder.AddAttribute(29, "Type", CurrentActionComponent);
            builder.AddAttribute(30, "Parameters", CurrentActionComponentParameters);
            builder.CloseComponent();
        }

        /// <summary>
        /// Current content of the action area, changed only by the click handler (reset) and the
        /// timer handler (swap).
        /// </summary>
        private Type CurrentActionComponent { get; set; } = typeof(Zenrinia.Spa.Views.Components.EmptyComponent);
        private Dictionary<string, object> CurrentActionComponentParameters { get; set; } = new();
        private readonly Dictionary<TaskCreationAction, Func<bool>> _actionsByTaskCreationAction;
        /// <summary>
        /// Delay between a successful click and the component swap.
        /// </summary>
        private readonly Zenrinia.Spa.Helpers.TimerHelper _timer = new(TimeSpan.FromMilliseconds(200));
        private TimerOperation _timerOperation = TimerOperation.None;
        /// <summary>
        /// Handoff from an action handler to HandleTimerElapsed; it is null whenever no load is
        /// queued.
        /// </summary>
        private Type? _nextComponentToLoad = null;
        private Dictionary<string, object> _nextComponentParameters = new();
        /// <summary>
        /// Tells the timer handler whether an elapsed tick should swap components or only rerender.
        /// </summary>
        private enum TimerOperation
        {
            None,
            LoadDynamicComponent
        }
    }
}
