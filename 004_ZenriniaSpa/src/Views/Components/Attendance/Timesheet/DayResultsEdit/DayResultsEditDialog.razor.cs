/*
 * Shows the day results editor over a DayResultsEditDialogModel and reports how it was closed.
 * Show builds a fresh model and stores the callback. Confirming validates first, and cancelling
 * asks before discarding edits. Both paths end in CloseAndNotify, which hides the dialog and
 * passes the outcome together with the change set.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;

/// <summary>
/// Edits all results of one day at once. The callback gets the changes (results to save and to
/// delete); Cancel always reports an empty change set.
/// </summary>
public partial class DayResultsEditDialog : ComponentBase
{
    private Action<DialogSaveComputeResult, DayResultsChanges>? _closeCallback;

    [Inject] public IAppCommonsService AppCommons { get; set; } = null!;

    private DayResultsEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }
    private AsFluentValidator? Validator { get; set; }

    public void Show(long idEmployee, DateTime date, long? idWorkingDay,
        IEnumerable<CurrentResult2> results,
        IEnumerable<BaseVoice2> baseVoices,
        Action<DialogSaveComputeResult, DayResultsChanges>? closeCallback = null)
    {
        _closeCallback = closeCallback;
        // A new model on every call discards any edits left from an earlier opening.
        Model = new DayResultsEditDialogModel(idEmployee, date, idWorkingDay, results, baseVoices);
        IsVisible = true;
        StateHasChanged();
    }

    private void HandleAddResultButtonClicked()
    {
        Model.AddResult();
        StateHasChanged();
    }

    private void HandleDeleteResultButtonClicked(DayResultWrapper row)
    {
        Model.DeleteResult(row);
        StateHasChanged();
    }

    private void ConfirmDialog(bool compute)
    {
        // If no validator is attached, confirming skips validation. A failed validation returns
        // here and keeps the dialog open with the user's edits.
        if (Validator is not null && !Validator.Context.Validate())
        {
            return;
        }
        CloseAndNotify(compute ? DialogSaveComputeResult.SaveAndCompute : DialogSaveComputeResult.Save);
    }

    private void CancelDialog()
    {
        // The unsaved-changes prompt appears only when the model reports changes, so an untouched
        // dialog closes at once.
        if (!Model.HasChanges())
        {
            CloseAndNotify(DialogSaveComputeResult.Cancel);
        }
        else
        {
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogSaveComputeResult.Cancel));
        }
    }

    private void CloseAndNotify(DialogSaveComputeResult result)
    {
        IsVisible = false;
        StateHasChanged();
        // Cancel reports a change set that carries only the employee and the date, so the caller
        // never saves edits the user discarded.
        var changes = result == DialogSaveComputeResult.Cancel
            ? new DayResultsChanges(Model.IdEmployee, Model.Date)
            : Model.GetChanges();
        _closeCallback?.Invoke(result, changes);
    }
}
