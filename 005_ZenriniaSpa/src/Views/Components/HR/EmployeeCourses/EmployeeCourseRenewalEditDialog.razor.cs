/*
 * Shows a modal editor for a single EmployeeCourseRenewal2 and reports the outcome to whoever
 * opened it. Show builds a fresh model, stores the caller's callback and makes the dialog visible,
 * and after rendering the previous-expiry input gets focus once. Confirm runs validation first,
 * and cancel asks about unsaved changes when the validator reports modifications. Both paths end
 * in CloseAndNotify, which hides the dialog and then passes the result and the edited renewal to
 * the stored callback.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Model.HR.EmployeeCourses;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

public partial class EmployeeCourseRenewalEditDialog
{
    //------------------------------------------------------------------------------

    private bool                                               _defaultFocusSet;
    /// <summary>
    /// Set on each Show and may be null, in which case closing the dialog notifies nobody.
    /// </summary>
    private Action<DialogClosedResult, EmployeeCourseRenewal2> _closedCallback;
    
    //------------------------------------------------------------------------------

    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private IdProviderService  IdProvider { get; set; }
    [Inject] private ICommonsJsInterop  CommonsJs  { get; set; }

    /// <summary>
    /// Initialised so the markup can render before the first Show call.
    /// </summary>
    private EmployeeCourseRenewalEditDialogModel Model { get; set; } = new();
    private bool                                 IsVisible { get; set; }
    private AsFluentValidator                    Validator { get; set; }
    
    //------------------------------------------------------------------------------
    
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The flag is cleared in every Show, so focus moves once per opening rather than on every
        // re-render, which would keep reselecting the text while the user types.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("previous-expiry"), selectContent: true);
        }
    }
    
    //------------------------------------------------------------------------------

    private void ConfirmDialog()
    {
        // On failed validation the dialog stays open and no callback fires.
        if (!Validator.Context.Validate())
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }
    
    //------------------------------------------------------------------------------

    private void CancelDialog()
    {
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            // Closing happens only inside the callback handed to the confirmation, so the dialog
            // remains open unless that callback runs.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () =>
                {
                    CloseAndNotify(DialogClosedResult.Cancel);
                });
        }
    }

    //------------------------------------------------------------------------------

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The renewal is passed even for Cancel, and callers decide by the result whether to use
        // it.
        _closedCallback?.Invoke(result, Model.EmployeeCourseRenewal);
    }

    //------------------------------------------------------------------------------

    private void Hide()
    {
        IsVisible = false;
        // Forces a re-render so the dialog disappears at once, including when Hide is reached
        // through the confirmation callback.
        StateHasChanged();
    }

    //------------------------------------------------------------------------------

    public void Show(EmployeeCourseRenewal2 employeeCourseRenewal, Action<DialogClosedResult, EmployeeCourseRenewal2> closedCallback = null)
    {
        // Clearing the flag lets OnAfterRender focus the input again for this opening.
        _defaultFocusSet = false;
        IdProvider.Reset();
        Model            = new EmployeeCourseRenewalEditDialogModel(employeeCourseRenewal);
        _closedCallback  = closedCallback;
        IsVisible        = true;
        StateHasChanged();
    }
    
    //------------------------------------------------------------------------------
}
