/*
 * Holds the state and handlers of a dialog that collects a month-and-year range for exporting
 * absences. Show seeds a new model with the current month and year on both ends, stores the close
 * callback and makes the dialog visible. Confirm closes with true only after validation passes,
 * and Cancel closes with false. Either way the dialog is hidden before the callback receives the
 * result and the model.
 */
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsencesExport;

#pragma warning disable CS1591 // Falta el comentario XML

/// <summary>
/// Absences export dialog.
/// </summary>
public partial class AbsencesExportDialog : ComponentBase
{
    #region Members

    /// <summary>
    /// Replaced on each Show; when null, closing only hides the dialog.
    /// </summary>
    private Func<bool, AbsencesExportDialogModel, Task>? _closeCallback;

    #endregion

    #region Services

    [Inject]
    private ILogger<AbsencesExportDialog> Logger { get; set; } = null!;
    [Inject]
    private IdProviderService             IdProvider { get; set; } = null!;

    #endregion

    #region State

    private AbsencesExportDialogModel Model { get; set; } = new();
    private Bases.Validation.AsFluentValidator? Validator { get; set; }
    private bool IsVisible { get; set; }
    #endregion

    #region Handlers

    private void ConfirmDialog()
    {
        // Validator is dereferenced without a null check, so it must be assigned before either
        // handler runs. A failed validation leaves the dialog open and the callback uncalled.
        if (!Validator!.Context.Validate())
        {
            return;
        }

        CloseAndNotifyAsync(true);
    }

    private void CancelDialog()
    {
        Validator!.Context.IsModified();
        CloseAndNotifyAsync(false);
    }

    #endregion

    #region Assets

    /// <summary>
    /// Hides first, then awaits the callback with the result and the current Model.
    /// </summary>
    private async Task CloseAndNotifyAsync(bool result)
    {
        Hide();

        if (_closeCallback != null)
        {
            await _closeCallback.Invoke(result, Model);
        }
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #endregion

    #region Interface

    /// <summary>
    /// Shows the Dialog with the specified options.
    /// </summary>
    /// <param name="closeCallback">Called when the dialog is closed.</param>
    public void Show(Func<bool, AbsencesExportDialogModel, Task>? closeCallback = null)
    {
        IdProvider.Reset();
        // A fresh model per opening, so values from the previous opening don't carry over. Opened
        // in month 3 of a year, the range is month 3 to month 3 of that year, which passes the
        // sequence rule.
        Model = new AbsencesExportDialogModel()
        {
            MonthFrom = UtilDateTime.Today.Month,
            MonthTo = UtilDateTime.Today.Month,
            YearFrom = UtilDateTime.Today.Year,
            YearTo = UtilDateTime.Today.Year
        };
        _closeCallback = closeCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}
