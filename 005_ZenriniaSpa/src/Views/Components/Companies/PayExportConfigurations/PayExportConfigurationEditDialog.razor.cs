/*
 * Drives the edit dialog for one pay export configuration. Show resets the id provider and the
 * focus flag, builds a fresh model around the given entity, loads the recalculations as a choice
 * list with an empty item, stores the callback and makes the dialog visible. After each render,
 * the name input is focused with its text selected, once per opening. Confirm validates, then
 * saves inside the application facade's wait-and-catch wrapper. Cancel either closes at once or
 * first asks about unsaved changes. Both confirm and cancel end in CloseAndNotify, which hides the
 * dialog and hands the result and the wrapped entity to the stored callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using TS = Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;

public partial class PayExportConfigurationEditDialog
{
	#region Private fields

	private Action<DialogClosedResult, PayExportConfiguration>? _closedCallback;
	/// <summary>
	/// Cleared by Show and set on the next render, so focusing the name input happens once per
	/// opening rather than on every re-render.
	/// </summary>
	private bool _defaultFocusSet;

	#endregion

	#region Injects

	[Inject]
	private TS.ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;

	[Inject]
	private IdProviderService IdProvider { get; set; } = null!;

	[Inject]
	private ICommonsJsInterop CommonsJs { get; set; } = null!;

	[Inject]
	private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;

	[Inject]
	private PayExportConfigurationsSharedStateService PayExportConfigurationState { get; set; } = null!;

	[Inject]
	private RecalculationsSharedStateService RecalculationsState { get; set; } = null!;


	#endregion

	#region Properties

	private bool IsVisible { get; set; }
	private AsFluentValidator? Validator { get; set; }
	private PayExportConfigurationEditDialogModel Model { get; set; } = new PayExportConfigurationEditDialogModel();

	#endregion

	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);
		if (!_defaultFocusSet)
		{
			_defaultFocusSet = true;
			CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), selectContent: true);
		}
	}

	async void ConfirmDialog()
	{
		// Invalid input stops here, so nothing is saved and the dialog stays open.
		var valid = Validator!.Context.Validate();
		if (!valid) return;

		var result = await ApplicationStateFacade.RunWaitAndCatchAsync(
			TS.RequestedOperationType.Processing, async () =>
			{
				await PayExportConfigurationState.SaveEntityAsync(Model.PayExportConfiguration);
			});

		// On a non-null result the dialog stays open with the user's edits and the callback is not
		// invoked; only a null result leads to closing with Saved.
		if (result != null)
		{
			return;
		}
		CloseAndNotify(DialogClosedResult.Saved);
	}

	void CancelDialog()
	{
		// Closing without a prompt happens only when the validation context reports no
		// modifications; otherwise the close runs from the confirmation's callback.
		var contextIsModified = Validator!.Context.IsModified();
		if (!contextIsModified)
		{
			CloseAndNotify(DialogClosedResult.Cancel);
		}
		else
		{
			GlobalDialogsState.ShowConfirmUnsavedChanges(
				() => CloseAndNotify(DialogClosedResult.Cancel));
		}
	}

	private void CloseAndNotify(DialogClosedResult result)
	{
		Hide();
		// The callback always gets the entity the model wraps, the same one passed to Show,
		// whether the result is Saved or Cancel.
		_closedCallback?.Invoke(result, Model.PayExportConfiguration);
	}

	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}

	private async Task SetupModeAsync(PayExportConfiguration payExportConfiguration)
	{
		// The model is replaced before the dialog becomes visible, so the first visible render
		// already shows the new entity and its recalculation choices.
		Model = new PayExportConfigurationEditDialogModel(payExportConfiguration);
		var recalculations = await RecalculationsState.GetEntitiesAsync();
		Model.Recalculations = recalculations
			.ToValueLabelsWith(nameof(Recalculation2.Description))
			.AddEmptyItem();
	}

	public async void Show(PayExportConfiguration payExportConfiguration, Action<DialogClosedResult, PayExportConfiguration>? closedCallback = null)
	{
		_defaultFocusSet = false;
		IdProvider.Reset();
		await SetupModeAsync(payExportConfiguration);
		_closedCallback = closedCallback;
		IsVisible = true;
		StateHasChanged();
	}
}
