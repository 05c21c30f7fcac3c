/*
 * Shows a modal for export options and hands them back through the callback given to Show. Show
 * resets the id provider, starts a fresh model and stores the callback. Confirming validates first
 * and only then closes with Saved, while cancelling closes with Cancel without validating. Either
 * way the dialog hides before the callback gets the result and model.
 */
using System;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.Export;

public partial class EmployeesHierarchyExportDialog
{
    #region Properties

    [Inject] private IdProviderService IdProvider { get; set; }

    private AsFluentValidator Validator { get; set; }

    private EmployeesHierarchyExportDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    private Action<Components.Dialogs.DialogClosedResult, EmployeesHierarchyExportDialogModel> _closeCallback;

    #endregion

    #region Methods

    private void ConfirmDialog()
    {
        if (!Validator.Context.Validate())
            return;

        CloseAndNotify(Components.Dialogs.DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        Validator.Context.IsModified();
        CloseAndNotify(Components.Dialogs.DialogClosedResult.Cancel);
    }

    private void CloseAndNotify(Components.Dialogs.DialogClosedResult result)
    {
        Hide();
        _closeCallback?.Invoke(result, Model);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(Action<Components.Dialogs.DialogClosedResult, EmployeesHierarchyExportDialogModel> closeCallback = null)
    {
        IdProvider.Reset();
        // A new model on each opening keeps options from an earlier opening from carrying over.
        Model = new EmployeesHierarchyExportDialogModel();
        _closeCallback = closeCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}
