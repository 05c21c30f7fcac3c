using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Model.HR.EmployeeCourses;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

public partial class EmployeeCourseSessionEditDialog : ComponentBase
{
    /// <summary>
    /// Form that edits the date, minutes and remarks of one course session and reports the result
    /// through a callback.
    /// </summary>
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    private Action<DialogClosedResult, EmployeeCourseSession2> _closedCallback;

    private bool _defaultFocusSet;

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    private EmployeeCourseSessionEditDialogModel Model { get; set; } = new EmployeeCourseSessionEditDialogModel();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Focus is moved to the date field only once per Show, on the first render after it, not
        // on every later render.
        if (_defaultFocusSet == false)
        {
            _defaultFocusSet = true;
            // Uses the same id key as the date picker in the markup; the ids must match for the
            // selector to find the input.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("session-date")}", selectContent: true);
        }
    }

    private void ConfirmDialog()
    {
        // Comprobar si el formulario es correcto.
        if (Validator.Context.Validate() == false)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Comprueba si hay cambios pendientes de guardar.
        if (Validator.Context.IsModified() == false)
        {
            // Cierra el formulario.
            CloseAndNotify(DialogClosedResult.Cancel);
            // With no changes the form closes at once, without asking.
            return;
        }

        // Si hay cambios pendientes abre el cuadro de diálogo para confirmar si se desean descartar para cerrar el formulario.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(denied: null, confirmed: () =>
        {
            // Closing only happens if the user chooses to discard; choosing cancel leaves the form
            // open with its edits.
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Cerrar el formulario actualizando su estado y notificando al elemento padre.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        // The form is hidden before the callback runs, so a callback that opens another dialog
        // finds this one already closed.
        Hide();
        _closedCallback?.Invoke(result, Model.EmployeeCourseSession);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Muestra la ventana para las sesiones de un curso de empleado.
    /// </summary>
    public void Show(EmployeeCourseSession2 employeeCourseSession, Action<DialogClosedResult, EmployeeCourseSession2> closedCallback = default)
    {
        // Clears the focus flag and the ids so each showing starts fresh, with ids that match the
        // selectors used for focus.
        _defaultFocusSet = false;
        IdProvider.Reset();
        // A new model is built on every Show, so edits left from an earlier cancelled showing are
        // not carried over.
        Model = new EmployeeCourseSessionEditDialogModel(employeeCourseSession);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
