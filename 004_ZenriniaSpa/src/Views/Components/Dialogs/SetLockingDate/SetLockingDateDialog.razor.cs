/*
 * Lets the user pick a new locking date, prefilled from the current one, and reports the choice to
 * the caller. Show builds the model and stores a one-shot closing callback. OK runs validation
 * first; Cancel does not. On closing, the stored callback receives the result and the chosen date,
 * then the OnDialogClosedCallback parameter is raised, and only after both does the dialog hide.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs.SetLockingDate;

public sealed partial class SetLockingDateDialog : ComponentBase
{
    private SetLockingDateDialogClosingAsync? _closingAsyncCallback;
    private bool _defaultFocusSet;
    [Inject] private ILogger<SetLockingDateDialog> Logger { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Parameter] public EventCallback<DialogResult> OnDialogClosedCallback { get; set; }
    private AsFluentValidator? Validator { get; set; }
    private bool IsVisible { get; set; }
    private SetLockingDateDialogModel Model { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("lockingDate"), true);
        }
    }

    private void HandleForceBackdateValueChanged(AsCheckBox sender, bool value)
    {
        // The backdate checkbox switches the rule that the new date must be after the current one,
        // so the form is revalidated whenever it changes.
        Validator?.Context.Validate();
    }

    private async Task OkClicked()
    {
        if (!Validator!.Context.Validate())
        {
            return;
        }

        await CloseAsync(DialogResult.Ok);
    }

    private async Task CancelClicked()
    {
        await CloseAsync(DialogResult.Cancel);
    }

    private async Task CloseAsync(DialogResult result)
    {
        if (_closingAsyncCallback is not null)
        {
            // This is called for Cancel as well as OK, with whatever date the model holds. It is
            // cleared afterwards, so a later close without a new Show does not call it again.
            await _closingAsyncCallback(result, Model.NewLockingDate);
            _closingAsyncCallback = null;
        }

        await OnDialogClosedCallback.InvokeAsync(result);
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(
        DateTime? currentLockingDate,
        bool canForceBackdate,
        SetLockingDateDialogClosingAsync closingAsyncCallback)
    {
        Logger.LogInformation("Showing Set locking date dialog.");
        _closingAsyncCallback = closingAsyncCallback;

        // The new date defaults to the day after the current locking date. When none is set, it
        // defaults to the day before the start of the current month, which is the last day of the
        // previous month.
        Model = new SetLockingDateDialogModel { CurrentLockingDate = currentLockingDate, NewLockingDate = currentLockingDate.HasValue ? currentLockingDate.Value.AddDays(1) : UtilDateTime.GetStartOfMonth(UtilDateTime.Today).AddDays(-1), CanForceBackdate = canForceBackdate };

        IsVisible = true;

        StateHasChanged();
    }
}
