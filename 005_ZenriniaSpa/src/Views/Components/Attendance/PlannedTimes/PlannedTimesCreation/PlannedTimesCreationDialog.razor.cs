/*
 * Runs a Blazor dialog that collects one planned-time definition and a set of dates, then asks the
 * planned-time RPC service to generate records for the employees of one company. A parent opens it
 * through a public Show overload, which resets all per-opening state and seeds the model with the
 * given dates. Both action buttons validate the form, may ask for confirmation in Add mode, call
 * generation, and close only when a nonzero count comes back. The Closed callback reports whether
 * records were generated, whether recomputation was requested and which dates were sent, taken
 * from fields that Show clears and generation fills.
 */
using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.Data;

using Zenrinia.Commons.Collections;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;

public sealed partial class PlannedTimesCreationDialog : ComponentBase
{
    /// <summary>
    /// Target employees captured by Show; generation and the existence check read copies of it, not
    /// this list.
    /// </summary>
    private readonly List<long> _idEmployees = new();
    /// <summary>
    /// Dates sent to the generation RPC, returned to the parent on Close; Show clears it before
    /// each opening.
    /// </summary>
    private readonly List<DateTime> _changedDays = new();
    /// <summary>
    /// Not reset by Show, so the start-time input gets focus only after the first render of this
    /// component instance.
    /// </summary>
    private bool _defaultFocusSet;
    private long _idCompany;
    private bool _changedDaysComputed;

    public PlannedTimesCreationDialog()
    {
        SelectedCreationMode = PlannedTimeAssignMode.Add;
        // Options are sorted by their localized label, so their order depends on the active
        // resource culture.
        CreationModes = new[]
            {
                new ValueLabelItem(PlannedTimeAssignMode.Add, MainStrings.PlannedTimeCreationDialog_CreationModeAdd),
                new ValueLabelItem(PlannedTimeAssignMode.Replace, MainStrings.PlannedTimeCreationDialog_CreationModeReplace),
                new ValueLabelItem(PlannedTimeAssignMode.AssignIfMissing, MainStrings.PlannedTimeCreationDialog_CreationModeAddIfNotExists)
            }
            .OrderBy(o => o.Label);
    }

    [Inject]
    private ILogger<PlannedTimesCreationDialog> Logger { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IPlannedTimeRpc PlannedTimeRpc { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Parameter]
    public EventCallback<PlannedTimesCreationDialogClosedArgs> Closed { get; set; }

    private AsFluentValidator Validator { get; set; }
    private DatesSelectionDialog DatesSelectionDialog { get; set; }
    private ConfirmDialog ConfirmDialog { get; set; }
    private bool IsVisible { get; set; }
    private bool Executing { get; set; }

    private IEnumerable<ValueLabelItem> CreationModes { get; set; }

    private PlannedTimeAssignMode SelectedCreationMode { get; set; }

    private PlannedTimesCreationModel Model { get; set; } = new();

    /// <summary>
    /// Returns an empty string when no dates are selected; otherwise it formats the count, for
    /// example 3 selected dates into the resource text.
    /// </summary>
    private string SelectedDatesLabel
    {
        get
        {
            if (!Model.SelectedDates.Any())
            {
                return string.Empty;
            }

            return string.Format(MainStrings.PlannedTimesCreationDialog_SelectedDatesLabel, Model.SelectedDates.Count);
        }
    }

    /// <summary>
    ///     On after render.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            // The element id comes from IdProvider, which Show resets, so the selector must be
            // built after that reset to match the rendered input.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("time-start"), true);
        }
    }

    private void DatesSelectionButtonClicked()
    {
        // The null-conditional call does nothing if the child dialog reference is not yet bound; a
        // Cancel result leaves the current selection untouched, any other result replaces it.
        DatesSelectionDialog?.Show(Model.SelectedDates, (dlg, dates) =>
        {
            if (dlg == DialogResult.Cancel)
            {
                return;
            }

            Model.SelectedDates.Clear();
            Model.SelectedDates.AddRange(dates);
            // The callback runs from the child dialog rather than this component's own event
            // handler, so a re-render is requested explicitly.
            StateHasChanged();
        });
    }

    private async Task AssignButtonClicked()
    {
        // Ignores clicks while a previous request is still running.
        if (Executing)
        {
            return;
        }

        if (!Validator.Context.Validate())
        {
            return;
        }

        var completed = false;
        Executing = true;

        // Renders the busy state before the first await.
        StateHasChanged();

        try
        {
            if (await CheckExistingPlannedTimesAndAskConfirmIfRequiredAsync())
            {
                completed = await CreatePlannedTimesForEmployeesAsync(false);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error creating planned times.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }
        finally
        {
            Executing = false;
        }

        // Assign keeps the dialog open unless records were generated, so a declined
        // confirmation, a zero count or a caught exception leaves the user's input in place.
        if (completed)
        {
            Close();
        }
    }

    private async Task AssignAndComputeButtonClicked()
    {
        if (Executing)
        {
            return;
        }

        if (!Validator.Context.Validate())
        {
            return;
        }

        var completed = false;
        Executing = true;

        StateHasChanged();

        try
        {
            if (await CheckExistingPlannedTimesAndAskConfirmIfRequiredAsync())
            {
                completed = await CreatePlannedTimesForEmployeesAsync(true);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error creating planned times and computing.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }
        finally
        {
            Executing = false;
        }

        // Like Assign, this path keeps the dialog open unless records were generated, so a
        // declined confirmation or a zero count leaves the user's input in place.
        if (completed)
        {
            Close();
        }
    }

    private void Close()
    {
        IsVisible = false;
        // The callback is not awaited; the first argument is true here and false on Cancel.
        Closed.InvokeAsync(new PlannedTimesCreationDialogClosedArgs(true, _changedDaysComputed, _changedDays));
    }

    private void CancelButtonClicked()
    {
        IsVisible = false;
        Closed.InvokeAsync(new PlannedTimesCreationDialogClosedArgs(false, false, Array.Empty<DateTime>()));
    }

    private List<long> GetEmployeeToGeneratePlannedTimesFor()
    {
        // Returns a new list, so the RPC arguments never share the field's instance.
        return _idEmployees.ToList();
    }

    /// <summary>
    /// Generates planned times for specified target employees.
    /// </summary>
    /// <returns> True if operation completed succesfully. False otherwise.</returns>
    private async Task<bool> CreatePlannedTimesForEmployeesAsync(bool computeChangedDays)
    {
        var idEmployees = GetEmployeeToGeneratePlannedTimesFor();
        // Left empty, and with IncludeAllEmployees false only the explicit employee ids are
        // targeted.
        var idEmployeeCategories = new List<long>();

        var dates = Model.GetDatesToGenerate();

        var args = new PlannedTimesCreationArgs(Model.CreatePlannedTime())
        {
            AssignMode = SelectedCreationMode,
            Dates = dates,
            IdCompany = _idCompany,
            IdEmployeeCategories = idEmployeeCategories,
            IdEmployees = idEmployees,
            IncludeAllEmployees = false,
            RecomputeChangedDays = computeChangedDays
        };

        // Dates and the recompute flag are recorded before the RPC call, so they are set even when
        // the call yields zero records.
        _changedDays.AddRange(args.Dates);
        _changedDaysComputed = computeChangedDays;

        int generatedCount = 0;
        // The count is written inside the delegate; if the delegate does not finish, it stays 0
        // and the method returns false.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing, async () => { generatedCount = await PlannedTimeRpc.GeneratePlannedTimesAsync(args); });

        // No records generated
        if (generatedCount == 0)
        {
            return false;
        }

        AppCommons.ApplicationStateFacade.ShowToastOperationComplete();
        return true;
    }

    private async Task<bool> CheckExistingPlannedTimesAndAskConfirmIfRequiredAsync()
    {
        // Only Add mode can duplicate existing entries, so Replace and AssignIfMissing skip the
        // existence check.
        if (SelectedCreationMode != PlannedTimeAssignMode.Add)
        {
            // No confirmation required.
            return true;
        }

        var idEmployees = GetEmployeeToGeneratePlannedTimesFor();
        var dates = Model.GetDatesToGenerate();

        var existsOnDay =
            await PlannedTimeRpc.CheckPlannedTimesExistsAsync(idEmployees, dates);

        if (!existsOnDay)
        {
            return true;
        }

        // Bridges the callback-based confirmation to an await; the task stays pending until the
        // user answers, and the answer becomes the return value.
        var tcs = new TaskCompletionSource<bool>();

        ConfirmDialog.ShowSyncCallback(AppStrings.Confirm_PlannedTime_AddIfAlreadyExistsOnDay,
            (result) => { tcs.SetResult(result); });

        var result = await tcs.Task;
        return result;
    }

    #region Visibility and methods from parent component

    /// <summary>
    /// Shared by both public entry points: resets mode, targets, changed dates, ids and the model
    /// before seeding dates. A null employee sequence leaves the target list empty, while dates
    /// must not be null.
    /// </summary>
    private void Show(long idCompany, IEnumerable<long> idEmployees, IEnumerable<DateTime> dates)
    {
        SelectedCreationMode = PlannedTimeAssignMode.Add;
        _idCompany = idCompany;
        _idEmployees.Clear();

        if (idEmployees != null)
        {
            _idEmployees.AddRange(idEmployees);
        }

        _changedDays.Clear();
        _changedDaysComputed = false;

        IdProvider.Reset();
        Model = new PlannedTimesCreationModel();

        // One date becomes an interval whose start and end match, several become an explicit
        // selection, and zero keeps the new model's defaults; the sequence is enumerated more than
        // once.
        if (dates.Count() == 1)
        {
            Model.DateStart = dates.Single();
            Model.DateEnd = Model.DateStart;
            Model.SelectedIntervalSelectionMode = PlannedTimesCreationModel.IntervalSelectionMode.DatesInterval;
        }
        else if (dates.Count() > 1)
        {
            Model.SelectedDates.AddRange(dates);
            Model.SelectedIntervalSelectionMode = PlannedTimesCreationModel.IntervalSelectionMode.DatesSelection;
        }

        IsVisible = true;
        StateHasChanged();
    }

    public void Show(long idCompany, IEnumerable<long> idTargetEmployees, DateTime? date)
    {
        // A null date becomes an empty sequence, which leaves the model's date fields at their
        // defaults.
        var dates = date == null ? Enumerable.Empty<DateTime>() : new[] { date.Value };
        Show(idCompany, idTargetEmployees, dates);
    }

    public void ShowWithDatesSelection(long idCompany, IEnumerable<long> idTargetEmployees,
        IEnumerable<DateTime> dates)
    {
        Show(idCompany, idTargetEmployees, dates);
    }

    #endregion
}
