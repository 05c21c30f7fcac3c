/*
 * Code-behind for a modal dialog that edits one clocking rounding interval. Show wraps the given
 * interval in a new model, stores the callback, clears the focus flag and makes the dialog
 * visible. The next render then focuses the clocking direction input. Confirm closes with Saved
 * only when validation passes. Cancel closes at once if nothing was modified, and otherwise asks
 * first. Both paths end in CloseAndNotify, which hides the dialog and passes the result and the
 * very instance given to Show back to the caller.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingRoundingIntervals;

public partial class ClockingRoundingIntervalEditDialog
{
    #region Properties and Fields
          
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }


    private ClockingRoundingIntervalEditDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; } = false;

    /// <summary>
    /// Cleared by Show and set by the first render after it, so the focus call runs once per Show
    /// and not on every re-render.
    /// </summary>
    private bool _defaultFocusSet;
    /// <summary>
    /// Not assigned here; ConfirmDialog and CancelDialog read its Context, so it must be set before
    /// either runs.
    /// </summary>
    private AsFluentValidator Validator { get; set; }
    
    #endregion


    #region Public and Overrides

    /// <summary>
    /// Method override of OnAfterRender
    /// </summary>
    /// <param name="firstRender"></param>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("clocking-direction")}");
        }
    }

    /// <summary>
    /// Executed when Confirm Changes
    /// </summary>
    private void ConfirmDialog()
    {
        // Validarlo
        if (!Validator.Context.Validate())
        {
            // Invalid input leaves the dialog open and the callback is not invoked.
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Executed when cancel Changes
    /// </summary>
    private void CancelDialog()
    {
        // Check if cancel or pop-up window
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // Show confirm cancel
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Close the dialog and notify changes
    /// </summary>
    /// <param name="result"></param>
    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding first means the dialog is already closed when the parent's callback runs.
        Hide();
        _closedCallback?.Invoke(result, Model.ClockingRoundingInterval);
    }
        
    #endregion


    #region Private

    /// <summary>
    /// Hide the dialog
    /// </summary>
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
        
    #endregion


    #region Public Interface

    /// <summary>
    /// Stays null when Show gets no callback, and the null-conditional call in CloseAndNotify then
    /// skips notification.
    /// </summary>
    private Action<DialogClosedResult, ClockingRoundingInterval2> _closedCallback = null;

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="clockingRoundingInterval"></param>
    /// <param name="closedCallback">Callback to notify the parent when the dialog is closed.</param>
    public void Show(ClockingRoundingInterval2 clockingRoundingInterval, Action<DialogClosedResult, ClockingRoundingInterval2> closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        Model = new ClockingRoundingIntervalEditDialogModel(clockingRoundingInterval);
        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
        
    #endregion
}
