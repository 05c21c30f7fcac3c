/*
 * Lets the user edit the company's single access configuration in a dialog. Show reads the
 * entities from the shared state and takes the single one. If there is none, it builds a new one
 * stamped with the current company and domain, wraps it in a fresh model and makes the dialog
 * visible. Confirm validates the form, then saves through the shared state inside the
 * application-state facade, and hides the dialog only when no error comes back. Cancel closes at
 * once on an unmodified form and otherwise asks before discarding changes.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.CompanyAccessesConfigurations;

public partial class CompanyAccessesConfigurationEditDialog : ComponentBase
{
	private CompanyAccessesConfigurationEditDialogModel Model { get; set; } = new CompanyAccessesConfigurationEditDialogModel();

	[Inject]
	private IAppCommonsService Commons { get; set; }

	[Inject]
	private IdProviderService IdProvider { get; set; }

	[Inject]
	private ICommonsJsInterop CommonsJs { get; set; }

	[Inject]
	private CompanyAccessesConfigurationSharedStateService CompanyAccessesConfigurationState { get; set; }

	[Inject]
	private BaseVoicesSharedStateService BaseVoicesState { get; set; }

	private async void ConfirmDialog()
	{
		// An invalid form stops here, so nothing is sent to the shared state and the dialog stays
		// open.
		if (!Validator.Context.Validate())
		{
			return;
		}

		var error = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
		{
			await CompanyAccessesConfigurationState.SaveEntityAsync(Model.CompanyAccessesConfiguration);
		});

		// A non-null result from the facade means the save failed, so the dialog stays open with
		// the user's edits still in the model.
		if (error != null)
		{
			return;
		}

		Close(DialogClosedResult.Saved);
	}

	private void CancelDialog()
	{
		// With no changes the dialog closes at once; otherwise closing happens only in the confirm
		// callback, so declining keeps the dialog and its edits.
		if (!Validator.Context.IsModified())
		{
			Close(DialogClosedResult.Cancel);
			return;
		}

		Commons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
		{
			Close(DialogClosedResult.Cancel);
		});
	}

	private void Close(DialogClosedResult result)
	{
		Hide();
	}

	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}

	private async Task SetupModelAsync()
	{
		// SingleOrDefault throws if the state holds more than one configuration, and an empty list
		// yields null, which the next step handles.
		var companyAccessesConfiguration = (await CompanyAccessesConfigurationState.GetEntitiesAsync()).SingleOrDefault();

		// A new entity takes IdCompany and IdDomain from the application context, so saving it
		// stores it for the current company and domain.
		companyAccessesConfiguration ??= new CompanyAccessesConfiguration
		{
			IdCompany = Commons.AppContext.IdCompany,
			IdDomain = Commons.AppContext.IdDomain,
		};

		Model = new CompanyAccessesConfigurationEditDialogModel(companyAccessesConfiguration);
	}

	private bool IsVisible { get; set; }

	private AsFluentValidator Validator { get; set; }

	public async void Show()
	{
		// The model is rebuilt on every Show, so each opening starts from the state's current
		// entity rather than the model of the previous opening.
		await SetupModelAsync();

		IsVisible = true;

		StateHasChanged();
	}
}
