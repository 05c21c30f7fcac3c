/*
 * Renders the daily timesheet together with a timetable edit dialog and links them: the
 * timesheet's OnOpenTimetable callback opens the dialog for the given timetable id. Before the
 * first render, OnInitialized fills the settings object, which starts with CanEdit set, with
 * permission flags read from the logged-in user's authorizations catalog. That same object is
 * passed to the timesheet as Settings.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Timetables.Timetables;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;

/// <summary>
/// Page component for <see cref="DailyTimesheetComponent"/>.
/// </summary>
public sealed class DailyTimesheetPageComponent : ComponentBase
{
    private TimetableEditDialog TimetableEditDialog { get; set; }
    
    [Inject]
    private LoggedInUserStateService LoggedInUserState { get; init; }
    
    private Timesheet.TimesheetSettings TimesheetSettings { get; set; } = new Timesheet.TimesheetSettings()
    {
        CanEdit = true
    };

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        PopulateTimesheetSettings();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DailyTimesheetComponent>(0);
        builder.AddAttribute(1, "Settings", TimesheetSettings);
        builder.AddAttribute(2, "OnOpenTimetable", new Action<long>(HandleOnOpenTimetable));
        builder.CloseComponent();

        builder.OpenComponent<TimetableEditDialog>(4);
        // The reference is assigned only once the dialog has been rendered, so until then
        // TimetableEditDialog is null.
        builder.AddComponentReferenceCapture(5, value => TimetableEditDialog = (TimetableEditDialog)value);
        builder.CloseComponent();
    }
    
    private void HandleOnOpenTimetable(long idTimetable)
    {
        // The null-conditional call turns a request that arrives before the reference is captured
        // into a no-op instead of an exception.
        TimetableEditDialog?.Show(idTimetable);
    }

    /// <summary>
    /// Runs once from OnInitialized, so each flag reflects the catalog as it was when the component
    /// was created.
    /// </summary>
    private void PopulateTimesheetSettings()
    {
        var authorizationsCatalog = LoggedInUserState.State.AuthorizationsCatalog;

        TimesheetSettings.CanAddClockings = authorizationsCatalog.HasAuthorization(1, 2);
        TimesheetSettings.CanConfigureAttendances = authorizationsCatalog.HasAuthorization(33, 34);
        TimesheetSettings.CanDisableClockings = authorizationsCatalog.HasAuthorization(1, 4);
        TimesheetSettings.CanEditClockings = authorizationsCatalog.HasAuthorization(1, 3);
        TimesheetSettings.CanEditAttendanceResults = authorizationsCatalog.HasAuthorization(69, 70);
        TimesheetSettings.CanEditWorkingDays = authorizationsCatalog.HasAuthorization(71, 72);
    }
}
