/*
 * Renders a monthly planner table of employees against the days of the month, with header controls
 * for employee category, year and month, and a save button, all backed by an injected
 * EmployeesTimePlannerViewModel. Each user action is forwarded to the view model, mostly through
 * the application state facade's RunWaitAndCatchAsync with an operation type. The component keeps
 * no planner state of its own and re-renders when the view model raises DataChanged. The view
 * model's CascadeData is cascaded to one EmployeeRowsGroup per visible employee.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Controls;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner
{
    public class EmployeesTimePlannerComponent : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = default!;

        [Inject]
        private EmployeesTimePlannerViewModel ViewModel { get; set; } = default!;

        protected override void OnInitialized()
        {
            // Init runs before the DataChanged subscription, so a notification raised
            // synchronously inside Init does not reach this component.
            this.ViewModel.Init();
            // Every view model notification ends in StateHasChanged, and this is how period,
            // filter and selection changes reach the screen.
            this.ViewModel.DataChanged += this.HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // Blazor renders once before this task completes, so BuildRenderTree first runs with
            // whatever the view model holds before InitAsync finishes.
            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.LoadingData, async () =>
            {
                await this.ViewModel.InitAsync();
            }, null);
        }

        private void HandleYearChanged(int year)
        {
            // Skips a reload when the dropdown reports the year that is already selected;
            // MoveToYearAsync repeats this check.
            if (this.ViewModel.SelectedYear == year)
            {
                return;
            }

            // The returned task is discarded so the handler returns at once. The new table appears
            // when the view model raises DataChanged, not when this handler returns.
            _ = this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.LoadingData, async () =>
            {
                await this.ViewModel.MoveToYearAsync(year);
            }, null);
        }

        private void HandleMonthChanged(int month)
        {
            if (this.ViewModel.SelectedMonth == month)
            {
                return;
            }

            // This follows the same pattern as the year change. A month outside the visible period
            // leaves the selection unchanged inside the view model.
            _ = this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.LoadingData, async () =>
            {
                await this.ViewModel.MoveToMonthAsync(month);
            }, null);
        }

        private void HandlePreviousMonthClick()
        {
            // The view model method is passed directly as the delegate. It shifts by one month
            // across year boundaries, so month 1 goes back to month 12 of the previous year.
            _ = this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.LoadingData, this.ViewModel.MoveToPreviousMonthAsync, null);
        }

        private void HandleNextMonthClick()
        {
            _ = this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.LoadingData, this.ViewModel.MoveToNextMonthAsync, null);
        }

        private Task HandleViewModelDataChanged()
        {
            // Called from the view model's event; it returns a completed task because requesting a
            // re-render is synchronous.
            this.StateHasChanged();

            return Task.CompletedTask;
        }

        private async void HandleSaveAndComputeButtonClicked()
        {
            // Unlike the other handlers, this one awaits the facade call and uses the Processing
            // operation type. As an async void method it is wrapped as an Action, so the
            // EventCallback completes when the first await yields while the save continues.
            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.Processing, this.ViewModel.SaveAllDataAsync, null);
        }

        private void HandleIdSelectedEmployeeCategoryChanged(long? idEmployeeCategory)
        {
            // Only refilters the rows already loaded; the view model does not request data from
            // the RPC when the category changes.
            this.ViewModel.SetIdSelectedEmployeeCategory(idEmployeeCategory);
        }

        private string GetGroupRowKey(Zenrinia.Commons.Collections.LongValueLabel item)
        {
            // Requires CascadeData to be non-null and item.Value to be set. The flag is 1 only for
            // the employee whose group is currently selected.
            var isSelected = item.Value.Value == this.ViewModel.CascadeData!.IdEmployeeGroupSelected ? "1" : "0";

            // Example: employee id 42 gives the key 42_1 when selected and 42_0 otherwise. A
            // selection change alters the key, so Blazor disposes and recreates that
            // EmployeeRowsGroup instead of updating it in place.
            return $"{item.Value.ToString()}_{isSelected}";
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // DaysCount sets both the table width class and the number of day columns. With 30
            // days the class ends in -days-30, and the table has 2 fixed columns plus 30 data
            // columns.
            var daysCount = this.ViewModel.CascadeData.DaysCount;
            var daysTableClass = $"employees-time-planner__table-days-{daysCount}";

            // Each call site uses a fixed sequence number, as Blazor's diffing expects. The
            // numbers inside loops repeat on every iteration because they identify the source
            // position, not the item.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "employees-time-planner");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "employees-time-planner__header");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "employees-time-planner__data-selection-employee-category");
            builder.OpenComponent<EmployeeCategoriesDropDownList>(6);
            builder.AddAttribute(7, "IdSelectedEmployeeCategory", this.ViewModel.IdSelectedEmployeeCategory);
            // The dropdown reports changes through this callback. The value passed above comes
            // from the view model, so the dropdown shows the new category only after a re-render.
            builder.AddAttribute(8, "IdSelectedEmployeeCategoryChanged", EventCallback.Factory.Create<long?>(this, this.HandleIdSelectedEmployeeCategoryChanged));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "employees-time-planner__data-selection-period");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "employees-time-planner__data-selection-year");
            builder.OpenComponent<YearDropDownList>(14);
            builder.AddAttribute(15, "YearValue", this.ViewModel.SelectedYear);
            builder.AddAttribute(16, "YearValueChanged", EventCallback.Factory.Create<int>(this, this.HandleYearChanged));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "employees-time-planner__data-selection-month");

            builder.OpenComponent<AsButton>(20);
            builder.AddAttribute(21, "IconClass", "fas fa-chevron-left");
            builder.AddAttribute(22, "CssClass", "employees-time-planner__prev-next-button");
            builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HandlePreviousMonthClick));
            builder.CloseComponent();

            builder.OpenComponent<MonthDropDownList>(25);
            builder.AddAttribute(26, "MonthValue", this.ViewModel.SelectedMonth);
            builder.AddAttribute(27, "MonthValueChanged", EventCallback.Factory.Create<int>(this, this.HandleMonthChanged));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(29);
            builder.AddAttribute(30, "IconClass", "fas fa-chevron-right");
            builder.AddAttribute(31, "CssClass", "employees-time-planner__prev-next-button");
            builder.AddAttribute(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HandleNextMonthClick));
            builder.CloseComponent();

            builder.CloseElement();

            builder.OpenComponent<AsButton>(34);
            builder.AddAttribute(35, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HandleSaveAndComputeButtonClicked));
            builder.AddAttribute(36, "Icon", "save");
            builder.AddAttribute(37, "ButtonType", AsButtonType.Primary);
            builder.AddAttribute(38, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddContent(39, AppStrings.Commons_SaveAndEnqueComputation);
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "employees-time-planner__body");

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "employees-time-planner__table");

            builder.OpenElement(45, "table");
            builder.AddAttribute(46, "class", "table as-fixed-header table-bordered employees-time-planner__table " + daysTableClass);

            builder.OpenElement(47, "colgroup");
            // The two fixed columns hold the employee and the row header. Each following col
            // matches one day header in thead.
            builder.AddMarkupContent(48, "<col class=\"employees-time-planner__col-employee\">\r\n<col class=\"employees-time-planner__col-row-header\">");
            for (var day = 1; day <= daysCount; day++)
            {
                builder.AddMarkupContent(49, "<col class=\"employees-time-planner__col-data\">");
            }
            builder.CloseElement();

            builder.OpenElement(51, "thead");
            builder.OpenElement(52, "tr");
            builder.AddAttribute(53, "class", "employees-time-planner__table-tr-header");
            builder.AddMarkupContent(54, "<th>Dipendente</th>");
            builder.AddMarkupContent(55, "<th>Dati</th>");
            for (var day = 1; day <= daysCount; day++)
            {
                builder.OpenElement(56, "th");
                // Day numbers are zero-padded to two digits, for example 01 through 31.
                builder.AddContent(57, $"{day:00}");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(59, "tbody");
            // The same CascadeData instance is cascaded to every row group below, so all rows
            // share its period data, timetables and group selection.
            builder.OpenComponent<CascadingValue<EmployeesTimePlannerCascadeData>>(60);
            builder.AddAttribute(61, "Value", this.ViewModel.CascadeData);
            builder.AddAttribute(62, "ChildContent", (RenderFragment)(rowsBuilder =>
            {
                // Only VisibleEmployees are rendered; they are already filtered by category and by
                // activity in the current period.
                foreach (var employee in this.ViewModel.VisibleEmployees)
                {
                    rowsBuilder.OpenComponent<EmployeeRowsGroup>(63);
                    rowsBuilder.AddAttribute(64, "Employee", employee);
                    // The key ties each row group to its employee and selection state across
                    // re-renders.
                    rowsBuilder.SetKey(this.GetGroupRowKey(employee));
                    rowsBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
