/*
 * Drives a Blazor dialog for editing one employee's clockings on one day. Show stores the close
 * callback, builds a new DayClockingsEditDialogModel from the clockings, causals and jobs, and
 * makes the dialog visible. The add and delete handlers change the model's list and re-render.
 * Confirming closes with Save or SaveAndCompute and passes the model's collected changes, while
 * cancelling passes an empty change set. Cancelling with unsaved edits first asks through the
 * global confirm dialog and closes only if the user accepts.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;

public partial class DayClockingsEditDialog : ComponentBase
{
    /// <summary>
    /// An empty default model lets the component render before Show has been called.
    /// </summary>
    private DayClockingsEditDialogModel Model { get; set; } = new();

    [Inject]
    public IAppCommonsService AppCommons { get; set; }

    private bool IsVisible { get; set; }

    private Action<DialogSaveComputeResult, DayClockingChanges>? _closeCallback;

    //-------------------------------------------------------- ui fordward
    private void HandleAddClockingAfterButtonClicked(DayClockingWrapper? clocking)
    {
        // With no clocking given, the new clocking is an entry placed first. IndexOf returns -1
        // for a clocking not in the list, so it is also inserted at index 0.
        var newClocking = new DayClockingWrapper(Model.Date) {ClockingDirectionEnter = true};
        var index = clocking == null ? 0 : Model.Clockings.IndexOf(clocking) + 1;
        
        if (clocking != null) // toggle direction
        {
            // The new clocking takes the opposite direction and goes right after the given one: an
            // In at index 2 produces an Out at index 3.
            newClocking.ClockingDirectionEnter = !clocking.ClockingDirectionEnter;
            // Date drops the time, so the setter keeps the day of Model.Date and sets the time to
            // 00:00.
            newClocking.ClockingTime = clocking.ClockingTime.Date;
        }

        Model.Clockings.Insert(index, newClocking);

        StateHasChanged();
    }

    private void HandleClockingDeleteButtonClicked(DayClockingWrapper clocking)
    {
        this.Model.DeleteOrHideClocking(clocking);

        StateHasChanged();
    }

    //----------------------------------------------------------- ui actions
    private void ConfirmDialog(bool compute)
    {
        var result = compute ? DialogSaveComputeResult.SaveAndCompute : DialogSaveComputeResult.Save;
        
        CloseAndNotify(result);
    }

    private void CancelDialog()
    {
        if (!Model.HasChanges())
        {
            CloseAndNotify(DialogSaveComputeResult.Cancel);
        }
        else
        {
            // The confirm dialog receives CloseAndNotify as its accept action, so nothing is
            // closed or reported if the user declines.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => this.CloseAndNotify(DialogSaveComputeResult.Cancel));
        }
    }
    
    //------------------------------------------------------- helpers
    private void CloseAndNotify(DialogSaveComputeResult result)
    {
        // The dialog hides before the callback runs, so the caller receives the result after the
        // dialog is already closed.
        Hide();

        // On cancel the callback still gets a DayClockingChanges object, built only from employee
        // and date and with nothing added to it.
        var changes = result == DialogSaveComputeResult.Cancel
            ? new DayClockingChanges(Model.IdEmployee, Model.Date)
            : Model.GetChanges();

        // If Show was called without a callback, closing only hides the dialog.
        _closeCallback?.Invoke(result, changes);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(long idEmployee, DateTime date,
        IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.Clocking2> clockings,
        IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.ClockingCausal2> clockingCausals,
        IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2> jobs,
        Action<DialogSaveComputeResult, DayClockingChanges>? closeCallback = null)
    {

        _closeCallback = closeCallback;

        // Each Show replaces the whole model, so edits from an earlier opening do not carry over.
        Model = new DayClockingsEditDialogModel(idEmployee, date,
                clockings, clockingCausals.ToValueLabels(), jobs.ToValueLabels());

        IsVisible = true;
        StateHasChanged();
    }
}
