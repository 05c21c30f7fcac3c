/*
 * Weekly timesheet editor for one employee, built with Blazor and Telerik components, that renders
 * a week grid of jobs against days and delegates all data work to the injected view model. The
 * component subscribes to the view model's DataChanged event to re-render, and unsubscribes in
 * Dispose. Every action that would drop the loaded week (switching employee, picking a date,
 * previous/next week) first calls CheckHasChangesAndAskConfirmToLeavePageAsync, which shows a
 * discard dialog only when there are pending edits. Loads and saves are wrapped in
 * ApplicationStateFacade.RunWaitAndCatchAsync. The three dialogs are rendered at the end of the
 * tree and reached through captured component references.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs.SetLockingDate;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;

/// <summary>
/// The markup is written by hand in BuildRenderTree; the event handlers below only mutate
/// view-model state and call StateHasChanged.
/// </summary>
public sealed class JobEntriesWeeklyEditorBaseComponent : ComponentBase, IDisposable
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private JobEntriesWeeklyEditorViewModel ViewModel { get; set; } = null!;

    /// <summary>
    /// When set, the employee is fixed: it is loaded in OnInitializedAsync and the employee combo
    /// box is not rendered.
    /// </summary>
    [Parameter]
    public long? IdForceEmployeeToEdit { get; set; }

    /// <summary>
    /// Last employee chosen in the combo box; compared against incoming values so that re-selecting
    /// the same employee does not reload data.
    /// </summary>
    private long? IdSelectedEmployee { get; set; }

    private NoteEditDialog? NoteEditDialog { get; set; }

    private ConfirmDiscardChangesDialog? ConfirmDiscardChangesDialog { get; set; }

    private SetLockingDateDialog? SetLockingDateDialog { get; set; }

    /// <summary>
    /// Re-entrancy guard for SaveClick; set before the save starts and cleared in its finally
    /// block.
    /// </summary>
    private static bool _saving;

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Subscribed before Init runs, so any DataChanged raised during Init already triggers a
        // re-render.
        ViewModel.DataChanged += HandleViewModelDataChanged;
        ViewModel.Init();
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.InitAsync();
            // The forced employee is applied only after InitAsync, inside the same wait wrapper,
            // so the base data exists before the employee's week is loaded.
            if (IdForceEmployeeToEdit is not null)
            {
                await ViewModel.SetCurrentEmployeeAsync(IdForceEmployeeToEdit);
            }
        });
    }
    
    /// <summary>
    /// Runs before the combo box commits a new employee; setting Cancel keeps the current employee
    /// when the user declines to discard unsaved edits.
    /// </summary>
    private async Task HandleIdSelectedEmployeeChanging(EmployeeSelectionEventArgs args)
    {
        if (!await CheckHasChangesAndAskConfirmToLeavePageAsync())
        {
            args.Cancel = true; // No seleccionar el nuevo empleado
        }
    }

    private async void HandleIdSelectedEmployeeChanged(long? idEmployee)
    {
        // Skips the reload when the combo box reports the employee that is already selected.
        if (IdSelectedEmployee == idEmployee)
        {
            return;
        }

        IdSelectedEmployee = idEmployee;
        // With a forced employee the data already belongs to that employee, so only the field is
        // updated and nothing is reloaded.
        if (IdForceEmployeeToEdit is null)
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.SetCurrentEmployeeAsync(idEmployee);
            });
        }
        StateHasChanged();
    }

    /// <summary>
    /// DataChanged handler; it only re-renders, letting the view model push changes made outside
    /// this component's own handlers.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        StateHasChanged();
        return Task.CompletedTask;
    }
    
    private async Task OnDateChanged(DateTime date)
    {
        // A false result means the user kept the pending edits, so the week is not changed.
        if (!await CheckHasChangesAndAskConfirmToLeavePageAsync())
        {
            return;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.MoveToWeekWithDateAsync(date);
        });
        StateHasChanged();
    }

    /// <summary>
    /// Selecting a row switches it from read-only labels to editors on the next render; only one
    /// row is editable at a time.
    /// </summary>
    private void OnRowClick(int rowIndex)
    {
        ViewModel.Data.SelectedRowIndex = rowIndex;
        StateHasChanged();
    }

    /// <summary>
    /// Same guard-then-load pattern as OnDateChanged, moving one week back.
    /// </summary>
    private async Task PreviousWeekClick()
    {
        if (!await CheckHasChangesAndAskConfirmToLeavePageAsync())
        {
            return;
        }
        
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.MoveToPreviousWeekAsync();
        });
        StateHasChanged();
    }
    
    /// <summary>
    /// Same guard-then-load pattern as OnDateChanged, moving one week forward.
    /// </summary>
    private async Task NextWeekClick()
    {
        if (!await CheckHasChangesAndAskConfirmToLeavePageAsync())
        {
            return;
        }
        
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.MoveToNextWeekAsync();
        });
        StateHasChanged();
    }

    /// <summary>
    /// Opens the notes dialog for one day cell of a row; dayIndex counts from the week's first day,
    /// and isEditable comes from the day's lock state.
    /// </summary>
    private async Task EditNotesClick(JobEntriesWeeklyRowModel row, int dayIndex, bool isEditable)
    {
        JobEntriesDayData data = row.GetJobEntriesDayData(dayIndex);

        // The dialog caption is the cell's date, e.g. dayIndex 2 gives the third day of the week,
        // formatted with the current culture's short date pattern.
        string? description = ViewModel.Data.WeekFirstDayDate.AddDays(dayIndex).ToShortDateString();
        
        // Rows whose IdJob is not positive get only the date, without a job label.
        if (row.IdJob > 0)
        {
            description += " - " + ViewModel.GetJobLabel(row.IdJob);
        }
        
        // Lets this handler await the dialog's callback instead of returning as soon as the dialog
        // is shown.
        TaskCompletionSource tcs = new();
        
        NoteEditDialog?.Show(data.Notes, description, isEditable, async (res, text) =>
        {
            if (res == DialogResult.Cancel)
            {
                return;
            }

            // The edited text is written straight into the row's day data; it is not persisted
            // until SaveClick.
            data.Notes = text;
            await Task.CompletedTask;
            StateHasChanged();
            
            tcs.SetResult();
        });

        await tcs.Task;
    }

    /// <summary>
    /// Adds a row through the view model; its DataChanged handling is what re-renders the grid.
    /// </summary>
    private void AddRowClick()
    {
        ViewModel.AddRow();
    }
    
    private void DeleteRowClick()
    {
        ViewModel.DeleteSelectedRow();
    }

    /// <summary>
    /// Saves the whole week through the view model and reports the outcome with a toast.
    /// </summary>
    private async Task SaveClick()
    {
        // A second click while a save is still running is ignored.
        if (_saving)
        {
            // No se puede guardar mientras se está guardando
            return;
        }

        _saving = true;
        
        // Collects the failure inside the lambda so it can be reported after the wait wrapper has
        // finished.
        Exception? error = null;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            // Catching here means the exception never reaches RunWaitAndCatchAsync; the generic
            // error toast is shown by this method instead.
            try
            {
                await ViewModel.SaveAsync();
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Message_DataSaved, ToastMessageType.Success);
            }
            catch (Exception exc)
            {
                error = exc;
            }
            finally
            {
                // Cleared on both success and failure so that a later click can save again.
                _saving = false; 
            }
        });

        if (error is not null)
        {
            AppCommons.ApplicationStateFacade.ShowToast(
                AppStrings.Error_OperationFailed, ToastMessageType.Error);
        }
    }

    /// <summary>
    /// Lets the user change the date up to which the current employee's job entries are locked,
    /// then re-renders so the lock field and disabled cells refresh.
    /// </summary>
    private async Task EditJobsLockingDateClick()
    {
        TaskCompletionSource tcs = new();
        
        // Backdating is offered only when the signed-in user is not an employee user.
        SetLockingDateDialog?.Show(ViewModel.EmployeeJobsLockingDate, canForceBackdate: 
            !AppCommons.AppContext.IsEmployeeUser, async (res, date) =>
        {
            // Any result other than Ok leaves the locking date unchanged.
            if (res != DialogResult.Ok)
            {
                // Cancelado
                return;
            }

            if (date is null)
            {
                // The user didn't choose any date
                return;
            }

            // Uses the Processing operation type rather than LoadingData, since this writes
            // through the view model instead of loading.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing, async () =>
                {
                    await ViewModel.UpdateCurrentEmployeeJobsLockingDateAsync(date.Value);
                });

            tcs.SetResult();
        });
        
        await tcs.Task;
        StateHasChanged();
    }

    /// <summary>
    /// Resolves to true when leaving is allowed: immediately when nothing changed, otherwise with
    /// the user's answer in the discard dialog.
    /// </summary>
    private Task<bool> CheckHasChangesAndAskConfirmToLeavePageAsync()
    {
        // Without pending changes no dialog is shown and the caller proceeds at once.
        if (!ViewModel.HasChanges())
        {
            return Task.FromResult(true);
        }
        // Si hay cambios, pregunta si realmente quiere salir descartando todos ellos
        TaskCompletionSource<bool> tcs = new();
        // The dialog's result is passed through unchanged, so true means "discard and continue".
        ConfirmDiscardChangesDialog?.Show((res) =>
        {
            tcs.SetResult(res);
        });
        return tcs.Task;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Detaches the handler so the view model stops calling StateHasChanged on a disposed
        // component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    /// <summary>
    /// Sequence numbers are fixed per source position, as Blazor's diffing expects; the same number
    /// is reused on every loop iteration, and gaps between numbers have no meaning.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "job-entries-weekly-editor-page");

        // Header
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "job-entries-weekly-editor-page__header");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "job-entries-weekly-editor-page__header-left");

        // The employee selector appears only when no employee is forced through the parameter.
        if (IdForceEmployeeToEdit is null)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "job-entries-weekly-editor-page__employee-selector");
            builder.OpenComponent<EmployeesComboBox>(8);
            builder.AddAttribute(9, "IdSelectedEmployee", IdSelectedEmployee);
            builder.AddAttribute(10, "IdSelectedEmployeeChanged",
                EventCallback.Factory.Create<long?>(this, HandleIdSelectedEmployeeChanged));
            // Passed as a plain delegate rather than an EventCallback; its only effect is to set
            // args.Cancel when the user keeps unsaved edits.
            builder.AddAttribute(11, "IdSelectedEmployeeChanging",
                (Func<EmployeeSelectionEventArgs, Task>)HandleIdSelectedEmployeeChanging);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "job-entries-weekly-editor-page__week-selector");
        builder.OpenElement(14, "label");
        builder.AddContent(15, AppStrings.JobEntriesWeeklyEditorPage_WeekOf);
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "job-entries-weekly-editor-page__week-input");

        builder.OpenComponent<TelerikButton>(19);
        builder.AddAttribute(20, "Icon", "arrow-chevron-left");
        builder.AddAttribute(21, "Class", "job-entries-weekly-editor-page__prev-next-button");
        builder.AddAttribute(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, PreviousWeekClick));
        builder.CloseComponent();

        // The picker shows WeekFirstDayDate; any date the user picks is passed to OnDateChanged,
        // and the picker then shows whatever first day the view model settles on.
        builder.OpenComponent<TelerikDatePicker<DateTime>>(24);
        builder.AddAttribute(25, "Value", ViewModel.Data.WeekFirstDayDate);
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, OnDateChanged));
        builder.AddAttribute(27, "Width", "100%");
        // "D" is the culture's long date pattern.
        builder.AddAttribute(28, "Format", "D");
        builder.AddAttribute(29, "Class", "job-entries-weekly-editor-page__date-input");
        builder.CloseComponent();

        builder.OpenComponent<TelerikButton>(31);
        builder.AddAttribute(32, "Icon", "arrow-chevron-right");
        builder.AddAttribute(33, "Class", "job-entries-weekly-editor-page__prev-next-button");
        builder.AddAttribute(34, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, NextWeekClick));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "job-entries-weekly-editor-page__jobs-locking-date");

        builder.OpenComponent<TelerikIcon>(38);
        builder.AddAttribute(39, "IconClass", "fas fa-lock");
        builder.CloseComponent();

        // Read-only display of the employee's jobs locking date; it is changed only through the
        // pencil button and SetLockingDateDialog.
        builder.OpenComponent<TelerikTextBox>(41);
        builder.AddAttribute(42, "PlaceHolder", AppStrings.JobEntriesWeeklyEditorPage_JobLockingDate);
        builder.AddAttribute(43, "Width", "120px");
        builder.AddAttribute(44, "Value", ViewModel.Data.JobsLockingDateFormatted);
        builder.AddAttribute(45, "Enabled", false);
        builder.AddAttribute(46, "Class", "job-entries-weekly-editor-page__jobs-locking-date-input");
        builder.CloseComponent();

        builder.OpenComponent<TelerikButton>(48);
        builder.AddAttribute(49, "Icon", "pencil");
        builder.AddAttribute(50, "Class", "job-entries-weekly-editor-page__edit-jobs-locking-date-button");
        builder.AddAttribute(51, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, EditJobsLockingDateClick));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "job-entries-weekly-editor-page__header-right");

        builder.OpenComponent<TelerikButton>(55);
        builder.AddAttribute(56, "Class", "color-success");
        builder.AddAttribute(57, "Icon", "plus");
        builder.AddAttribute(58, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AddRowClick));
        builder.AddAttribute(59, "ChildContent",
            (RenderFragment)(content => content.AddContent(60, AppStrings.Commons_NewRow)));
        builder.CloseComponent();

        builder.OpenComponent<TelerikButton>(62);
        builder.AddAttribute(63, "Class", "color-error");
        builder.AddAttribute(64, "Icon", "trash");
        builder.AddAttribute(65, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteRowClick));
        builder.AddAttribute(66, "ChildContent",
            (RenderFragment)(content => content.AddContent(67, AppStrings.Commons_DeleteRow)));
        builder.CloseComponent();

        builder.OpenComponent<TelerikButton>(69);
        builder.AddAttribute(70, "ThemeColor", "primary");
        builder.AddAttribute(71, "Icon", "save");
        builder.AddAttribute(72, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveClick));
        builder.AddAttribute(73, "ChildContent",
            (RenderFragment)(content => content.AddContent(74, AppStrings.Commons_Save)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        // Body
        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "job-entries-weekly-editor-page__body");
        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "job-entries-weekly-editor-page__table");
        builder.OpenElement(80, "table");
        builder.AddAttribute(81, "class",
            "table as-fixed-header table-striped table-bordered table-hover job-entries-weekly__table");

        // One job column followed by three columns per day (time, overtime, notes), so 1 + 7 × 3 =
        // 22 columns, matching every row below.
        builder.OpenElement(82, "colgroup");
        builder.AddMarkupContent(83, "<col class=\"job-entries-weekly__project-column\">");
        for (int dayIndex = 0; dayIndex < 7; dayIndex++)
        {
            builder.OpenElement(84, "col");
            builder.AddAttribute(85, "class", $"job-entries-weekly__day{dayIndex}-time job-entries-weekly__time-column");
            builder.CloseElement();
            builder.OpenElement(87, "col");
            builder.AddAttribute(88, "class", $"job-entries-weekly__day{dayIndex}-overtime job-entries-weekly__overtime-column");
            builder.CloseElement();
            builder.OpenElement(90, "col");
            builder.AddAttribute(91, "class", $"job-entries-weekly__day{dayIndex}-notes job-entries-weekly__notes-column");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(93, "thead");

        builder.OpenElement(94, "tr");
        builder.AddMarkupContent(95, "<th></th>");
        for (int dayIndex = 0; dayIndex < 7; dayIndex++)
        {
            DateTime day = ViewModel.Data.WeekFirstDayDate.AddDays(dayIndex);
            builder.OpenElement(96, "th");
            // Each day header spans that day's time, overtime and notes columns.
            builder.AddAttribute(97, "colspan", "3");
            builder.AddContent(98, day.ToString(AppStrings.Format_LongDateWithoutYear));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(100, "tr");
        builder.AddAttribute(101, "class", "job-entries-weekly__attendance-times-header");
        builder.OpenElement(102, "th");
        builder.AddContent(103, "(");
        builder.AddContent(104, AppStrings.JobEntriesWeeklyEditorPage_AttendanceTimes);
        builder.AddContent(105, ")");
        builder.CloseElement();
        // Second header row with the employee's attendance per day, shown as a reference above the
        // job rows.
        for (int dayIndex = 0; dayIndex < 7; dayIndex++)
        {
            int attendanceTime = ViewModel.GetAttendanceTimeForDayIndex(dayIndex);
            int attendanceOvertime = ViewModel.GetAttendanceOvertimeForDayIndex(dayIndex);
            // The highlight class is applied only to non-zero values, so empty days stay plain.
            string timeClass = attendanceTime == 0 ? string.Empty : "job-entries-weekly__cell-with-time-value";
            string overtimeClass = attendanceOvertime == 0 ? string.Empty : "job-entries-weekly__cell-with-overtime-value";

            builder.OpenElement(106, "th");
            builder.AddAttribute(107, "class", timeClass);
            builder.AddContent(108, UtilFormat.MinutesToTimeFull(attendanceTime));
            builder.CloseElement();
            builder.OpenElement(110, "th");
            builder.AddAttribute(111, "class", overtimeClass);
            builder.AddContent(112, UtilFormat.MinutesToTimeFull(attendanceOvertime));
            builder.CloseElement();
            // Empty cell under the day's notes column keeps the 22-column layout aligned.
            builder.AddMarkupContent(113, "<th></th>");
        }
        builder.CloseElement();

        builder.OpenElement(115, "tr");
        builder.OpenElement(116, "th");
        builder.AddContent(117, AppStrings.JobEntriesWeeklyEditorPage_JobColumnTitle);
        builder.CloseElement();
        for (int dayIndex = 0; dayIndex < 7; dayIndex++)
        {
            builder.OpenElement(118, "th");
            builder.AddContent(119, AppStrings.JobEntriesWeeklyEditorPage_HoursColumnTitle);
            builder.CloseElement();
            builder.OpenElement(121, "th");
            builder.AddContent(122, AppStrings.JobEntriesWeeklyEditorPage_OvertimeColumnTitle);
            builder.CloseElement();
            builder.OpenElement(124, "th");
            builder.AddContent(125, AppStrings.JobEntriesWeeklyEditorPage_NotesColumnTitle);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(127, "tbody");
        // Body rows come straight from ViewModel.Data.DataRows; the selected row gets editors,
        // every other row gets labels.
        for (int index = 0; index < ViewModel.Data.DataRows.Count; index++)
        {
            JobEntriesWeeklyRowModel row = ViewModel.Data.DataRows[index];
            // Copied per iteration because lambdas capturing the for-loop variable would all see
            // its final value.
            int rowIndex = index;

            // SelectedRowIndex decides which single row is rendered with editable inputs.
            if (ViewModel.Data.SelectedRowIndex == index)
            {
                builder.OpenElement(128, "tr");
                builder.AddAttribute(129, "class", "job-entries-weekly__row job-entries-weekly__row--selected");

                builder.OpenElement(130, "td");
                // Job picker filtered by "contains" over ViewModel.Data.Jobs, using each item's
                // Value as the job id and Label as its text.
                builder.OpenComponent<TelerikDropDownList<ValueLabelItem, long>>(131);
                builder.AddAttribute(132, "Data", ViewModel.Data.Jobs);
                builder.AddAttribute(133, "Width", "100%");
                builder.AddAttribute(134, "Filterable", true);
                builder.AddAttribute(135, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(136, "ValueField", "Value");
                builder.AddAttribute(137, "TextField", "Label");
                // The view model decides per row whether the job itself may still be changed.
                builder.AddAttribute(138, "Enabled", ViewModel.CanEditRowJob(rowIndex));
                builder.AddAttribute(139, "Value", row.IdJob);
                // Writes the chosen job id directly into the row model; together with Value and
                // ValueExpression this is the triple that @bind-Value would generate.
                builder.AddAttribute(140, "ValueChanged",
                    EventCallback.Factory.Create<long>(this, (long value) => row.IdJob = value));
                builder.AddAttribute(141, "ValueExpression", (Expression<Func<long>>)(() => row.IdJob));
                builder.CloseComponent();
                builder.CloseElement();

                for (int dayIndex = 0; dayIndex < 7; dayIndex++)
                {
                    // Per-iteration copy for the notes button lambda, for the same reason as
                    // rowIndex.
                    int currentDayIndex = dayIndex;
                    JobEntriesDayData dayData = row.GetJobEntriesDayData(dayIndex);
                    // Cells whose notes contain non-whitespace text get a class that marks the
                    // notes button.
                    string notesClass = !string.IsNullOrWhiteSpace(dayData.Notes)
                        ? "job-entries-weekly__cell--with-notes"
                        : string.Empty;
                    DateTime day = ViewModel.Data.WeekFirstDayDate.AddDays(dayIndex);
                    // Locked days disable both time inputs and open the notes dialog read-only.
                    bool isEditable = !ViewModel.IsJobDayLocked(day);

                    builder.OpenElement(142, "td");
                    // Time inputs edit minute counts through DateTime wrappers on the day data,
                    // shown with the short time pattern "t".
                    builder.OpenComponent<TelerikDateInput<DateTime>>(143);
                    builder.AddAttribute(144, "Width", "53px");
                    builder.AddAttribute(145, "Format", "t");
                    builder.AddAttribute(146, "Enabled", isEditable);
                    builder.AddAttribute(147, "Value", dayData.MinutesAsDateTime);
                    builder.AddAttribute(148, "ValueChanged",
                        EventCallback.Factory.Create<DateTime>(this, (DateTime value) => dayData.MinutesAsDateTime = value));
                    builder.AddAttribute(149, "ValueExpression",
                        (Expression<Func<DateTime>>)(() => dayData.MinutesAsDateTime));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(151, "td");
                    builder.OpenComponent<TelerikDateInput<DateTime>>(152);
                    builder.AddAttribute(153, "Width", "53px");
                    builder.AddAttribute(154, "Format", "t");
                    builder.AddAttribute(155, "Enabled", isEditable);
                    builder.AddAttribute(156, "Value", dayData.OvertimeMinutesAsDateTime);
                    builder.AddAttribute(157, "ValueChanged",
                        EventCallback.Factory.Create<DateTime>(this, (DateTime value) => dayData.OvertimeMinutesAsDateTime = value));
                    builder.AddAttribute(158, "ValueExpression",
                        (Expression<Func<DateTime>>)(() => dayData.OvertimeMinutesAsDateTime));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(160, "td");
                    builder.OpenComponent<TelerikButton>(161);
                    builder.AddAttribute(162, "Icon", "edit-tools");
                    builder.AddAttribute(163, "Class", notesClass);
                    // Row and day index are bound when the tree is built, so each button opens the
                    // notes of its own cell.
                    builder.AddAttribute(164, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        () => EditNotesClick(row, currentDayIndex, isEditable)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }
            else
            {
                // Read-only rows show only the job label, also used as the link's tooltip.
                string jobLabel = ViewModel.GetJobLabel(row.IdJob);

                builder.OpenElement(165, "tr");
                // Clicking anywhere in the row selects it through OnRowClick.
                builder.AddAttribute(166, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnRowClick(rowIndex)));
                builder.AddAttribute(167, "class", "job-entries-weekly__row");

                builder.OpenElement(168, "td");
                builder.OpenElement(169, "a");
                builder.AddAttribute(170, "href", "#");
                builder.AddAttribute(171, "title", jobLabel);
                // Prevents the "#" link from navigating; the click still reaches the row's own
                // handler.
                builder.AddEventPreventDefaultAttribute(172, "onclick", true);
                builder.AddContent(173, jobLabel);
                builder.CloseElement();
                builder.CloseElement();

                for (int dayIndex = 0; dayIndex < 7; dayIndex++)
                {
                    JobEntriesDayData dayData = row.GetJobEntriesDayData(dayIndex);
                    // Null-conditional access lets a missing day entry show as zero time and no
                    // notes highlight.
                    string notesClass = !string.IsNullOrWhiteSpace(dayData?.Notes)
                        ? "job-entries-weekly__cell--with-notes"
                        : string.Empty;

                    builder.OpenElement(174, "td");
                    builder.OpenElement(175, "label");
                    // Minutes are formatted by UtilFormat.MinutesToTimeFull, with zero used when
                    // there is no day data.
                    builder.AddContent(176, UtilFormat.MinutesToTimeFull(dayData?.Minutes ?? 0));
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(178, "td");
                    builder.OpenElement(179, "label");
                    builder.AddContent(180, UtilFormat.MinutesToTimeFull(dayData?.OvertimeMinutes ?? 0));
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(182, "td");
                    builder.OpenElement(183, "div");
                    builder.AddAttribute(184, "class", notesClass);
                    builder.OpenComponent<TelerikIcon>(185);
                    builder.AddAttribute(186, "Icon", "edit-tools");
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Dialogs
        builder.OpenComponent<NoteEditDialog>(188);
        // References are assigned during rendering, so they are null before the first render
        // finishes, which is why callers use ?. on them.
        builder.AddComponentReferenceCapture(189, value => NoteEditDialog = (NoteEditDialog)value);
        builder.CloseComponent();

        // Target of CheckHasChangesAndAskConfirmToLeavePageAsync.
        builder.OpenComponent<ConfirmDiscardChangesDialog>(191);
        builder.AddComponentReferenceCapture(192, value => ConfirmDiscardChangesDialog = (ConfirmDiscardChangesDialog)value);
        builder.CloseComponent();

        // Target of EditJobsLockingDateClick.
        builder.OpenComponent<SetLockingDateDialog>(194);
        builder.AddComponentReferenceCapture(195, value => SetLockingDateDialog = (SetLockingDateDialog)value);
        builder.CloseComponent();
    }
}
