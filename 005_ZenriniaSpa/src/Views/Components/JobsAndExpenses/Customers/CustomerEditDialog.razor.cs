using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;

/// <summary>
/// Diálogo del componente Customers para la vista y edición de los datos de un cliente.
/// </summary>
public partial class CustomerEditDialog : ComponentBase
{
    //--------------------------------------------------------------------------
    // Fields
    private Action<DialogClosedResult, Customer2> _closedCallback;

    /// <summary>
    /// Cleared on every Show so the name box gets focus once per opening, not on every later
    /// render.
    /// </summary>
    private bool _defaultFocusSet;

    //--------------------------------------------------------------------------
    // Parameters and Injections
    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    [Inject] private IdProviderService IdProvider { get; set; }

    [Inject] private ICommonsJsInterop CommonsJs { get; set; }

    [Inject] private CustomersSharedStateService CustomersState { get; set; }

    [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

    //--------------------------------------------------------------------------
    // Internal Properties
    private bool IsVisible { get; set; }

    private CustomerEditDialogModel Model { get; set; } = new(new Customer2());

    private AsFluentValidator Validator { get; set; }

    //--------------------------------------------------------------------------
    // Life Cycle
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // Runs after render because the name input only exists in the DOM once IsVisible has
            // been rendered true.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
        }
    }

    /// <summary>
    /// Maneja el evento OnClickOk de la ventana.
    /// </summary>
    private async void ConfirmDialog()
    {
        // Validation runs first, so an invalid form never reaches the save and the dialog stays
        // open with its messages.
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var entity = Model.Customer;
        // The saved entity replaces the local copy inside the lambda; the model takes it below so
        // the close callback gets the stored customer, with its id.
        var exception = await ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => { entity = await CustomersState.SaveEntityAsync(entity); });

        // A failed save leaves the dialog open so the user can correct the data and retry.
        if (exception != null)
        {
            return;
        }

        Model = new CustomerEditDialogModel(entity);
        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Maneja el evento OnClickCancel de la ventana.
    /// </summary>
    private void CancelDialog()
    {
        // An unmodified form closes at once; otherwise the user must confirm discarding changes
        // before Cancel is reported.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);

            return;
        }

        GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => { CloseAndNotify(DialogClosedResult.Cancel); });
    }

    /// <summary>
    /// Cierra la ventana.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The callback runs after hiding and receives the edited customer for both Ok and Cancel,
        // so callers must check the result.
        _closedCallback?.Invoke(result, Model.Customer);
    }

    //--------------------------------------------------------------------------
    // Internal Methods
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    //--------------------------------------------------------------------------
    // Public Methods
    /// <summary>
    /// Muestra el diálogo con los datos indicados.
    /// </summary>
    /// <param name="customer">Cliente a visualizar.</param>
    /// <param name="closedCallback">Método a invocar cuando el diálogo se cierre.</param>
    public void Show(Customer2 customer, Action<DialogClosedResult, Customer2> closedCallback = null)
    {
        _defaultFocusSet = false;
        // Must run before the new model is built so control ids start from the same sequence each
        // time the dialog opens.
        IdProvider.Reset(); // El formulario puede incluir controles sin identificador inicial, por lo que debemos resetear el generador de identificadores cada vez que mostramos la ventana.

        Model = new CustomerEditDialogModel(customer);
        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
}
