/*
 * Code-behind for a dialog that asks which causal to replace in a selection and what to put in its
 * place. Show loads the base voices from shared state, builds a fresh model, stores the close
 * callback and makes the dialog visible. After a render, the base voices input gets focus once per
 * Show. Confirm runs validation first and closes with Ok only if it passes. Cancel closes without
 * validating. Both close paths hide the dialog and then pass the result and the model to the
 * callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;

public partial class ReplaceResultsInSelectionDialog
{
    private Func<DialogResult, ReplaceResultsInSelectionDialogModel, Task>? _closeCallback = null;
	private bool _defaultFocusSet;

	[Inject] private IdProviderService IdProvider { get; set; } = null!;
	[Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
	[Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;

	private ReplaceResultsInSelectionDialogModel Model {get; set;} = new([], []);
	private bool IsVisible {get; set;}
	private AsFluentValidator? Validator {get; set;}

	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);
		// Show resets this flag, so focus is set only on the first render after each Show.
		if (!_defaultFocusSet)
		{
			_defaultFocusSet = true;
			CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("baseVoices"));
		}
	}

	private void ConfirmDialog()
    {
		if (!Validator!.Context.Validate()) {
			return;
		}

        // The task is discarded, so the click handler returns without waiting for the callback.
        _ = CloseAndNotifyAsync(DialogResult.Ok);
    }

    private void CancelDialog()
    {
		var isModified = Validator!.Context.IsModified();
		_ = CloseAndNotifyAsync(DialogResult.Cancel);
	}

    private async Task CloseAndNotifyAsync(DialogResult result)
    {
        // Hiding comes first, so the dialog closes even while the callback is still running.
        Hide();
        if (_closeCallback != null) {
			await _closeCallback(result, this.Model);
		}
    }

	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}

    public async void Show(IEnumerable<long> replaceableIdBaseVoices, Func<DialogResult, ReplaceResultsInSelectionDialogModel, Task>? closeCallback = null)
	{
		_defaultFocusSet = false;
		IdProvider.Reset();
		// The model and visibility are set only after the voices arrive, so the dialog appears
		// once the data has loaded.
		var baseVoices = await BaseVoicesState.GetEntitiesAsync();
		Model = new(baseVoices, replaceableIdBaseVoices);
		_closeCallback = closeCallback;
		IsVisible = true;
		StateHasChanged();
	}
}
