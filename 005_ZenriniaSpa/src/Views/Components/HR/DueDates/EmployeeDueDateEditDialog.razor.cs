/*
 * Edit dialog for one employee due date. It is opened by calling `Show` rather than through
 * parameters. `Show` builds the model from the current due date types, stores a per-call close
 * callback and makes the dialog visible. The first render after each show focuses the due date
 * type input. Confirming validates the input, saves through the due dates shared state and copies
 * back the stored id. Saving or cancelling hides the dialog and notifies both the `Closed`
 * parameter and the callback passed to `Show`.
 */
using Microsoft.AspNetCore.Components;
using Blazored.LocalStorage;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.DueDates;

// ESTE COMPONENTE ESTA USANDO UN ComponentBase PORQUE USAMOS EL METODO SHOW DIRECTAMENTE, NO DE ModalDialogBase
public partial class EmployeeDueDateEditDialog: ComponentBase
{
    //Esta función será usada para decidir que se debe de hacer con el resultado del dialog.
    private Action<DialogClosedResult, DueDate>? _closedCallback;

    /// <summary>
    /// Reset by `Show`, so the focus is set once per opening rather than only on the component's
    /// first render.
    /// </summary>
    private bool _defaultFocusSet;
    
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;
    
    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    private DueDatesSharedStateService DueDatesState { get; set; } = null!;
    
    [Inject]
    private DueDateTypesSharedStateService DueDateTypesState { get; set; } = null!;
    
    [Parameter]
    public Action<DialogClosedResult, DueDate>? Closed { get; set; }
    
    private EmployeeDueDateEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }
    
    /// <summary>
    /// Temporal validator demonstrator that demonstrates validation through simple rule expressions,
    /// we should move fully to business logic methods the work of validation
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;
    
    private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector is the id the `IdProvider` gives for the due date type key, prefixed
            // with '#'.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-due-date-type")}", true);
        }
    }

    /// <summary>
    /// This is `async void` because it is a UI handler. If validation fails, or the save reports an
    /// error, the dialog simply stays open with its data.
    /// </summary>
    private async void ConfirmDialog()
    {
        var isValid = Validator.Context.Validate();

        if (!isValid)
        {
            return;
        }

        var isError = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => {
                // The id of the due date being renewed is passed along with the entity. The
                // returned Id is written back, so a new due date with Id 0 carries its stored id
                // when callers are notified.
                var result = await DueDatesState.SaveEntityAsync(Model.EmployeeDueDate, Model.IdEmployeeDueDateToRenew);
                Model.EmployeeDueDate.Id = result.Id;
            });
        
        // A non-null result from the facade means the save did not complete, so the dialog is
        // neither closed nor notified.
        if (isError != null)
        {
            return;
        }
        
        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified form closes at once. Otherwise the user is asked to confirm, and the
        // dialog closes only if they do.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }
        
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }


    private async void HandleAttachmentsButtonClicked()
    {
        var typeName = Model.DueDateTypes.Where(o => o.Value == Model.EmployeeDueDate.IdDueDateType).Select(o => o.Label).SingleOrDefault() ?? string.Empty;

        if (!string.IsNullOrWhiteSpace(typeName))
        {
            typeName += " - ";
        }

        typeName += Model.EmployeeDueDate.Id.ToString();

        // Attachments are keyed by the due date's Id as a string, under the current domain,
        // company and company group. The shown description is the resource label followed by the
        // quoted due date description.
        var dataItemIdentifier = Model.EmployeeDueDate.Id.ToString();
        var dataItemDescription = $"{DataStrings.EmployeeDueDate} '{Model.EmployeeDueDate.Description}'";
        await AttachmentsManagementDialog.ShowAsync(
            AppCommons.AppContext.IdDomain,
            AppCommons.AppContext.IdCompany,
            AppCommons.AppContext.IdCompaniesGroup,
            dataItemIdentifier,
            AttachmentTargetType.EmployeeDueDate,
            dataItemDescription,
            false);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hides the dialog first, then notifies the `Closed` parameter and then the callback from
        // `Show`. Both receive the same result and entity.
        Hide();

        Closed?.Invoke(result, Model.EmployeeDueDate);
        _closedCallback?.Invoke(result, Model.EmployeeDueDate);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task CreateModelAsync(DueDate? employeeDueDate, long? idEmployeeDueDateToRenew)
    {
        // The type list is read each time the dialog opens, so the options reflect the shared
        // state at that moment.
        var employeeDueDateTypes = await DueDateTypesState.GetEntitiesAsync();
        Model = new EmployeeDueDateEditDialogModel(employeeDueDate, employeeDueDateTypes)
        {
            IdEmployeeDueDateToRenew = idEmployeeDueDateToRenew
        };
    }

    public async void Show(DueDate? employeeDueDate, long? idEmployeeDueDateToRenew, Action<DialogClosedResult, DueDate>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Focus and id state are reset before the model is built, so this opening starts from a
        // clean state.
        IdProvider.Reset();
        
        await CreateModelAsync(employeeDueDate, idEmployeeDueDateToRenew);
        
        // Replaced on every call, so omitting the callback clears the one from the previous
        // opening.
        _closedCallback = closedCallback;

        IsVisible = true;
        
        StateHasChanged(); // si olvidamos el StateHasChanged no se refresca nada de la interfaz
    }
}
