/*
 * Edit dialog for a weekly access model. Show resets focus and element ids, loads the model and
 * the day-model choices under the app's wait-and-catch wrapper, then makes the dialog visible.
 * Confirm validates, saves through the shared week-model state and closes; Cancel asks before
 * discarding modified input. Both paths end in CloseAndNotify, which hides the dialog and hands
 * the result and the edited model to the callback stored by Show.
 */
#pragma warning disable CS8618, CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels {
	public partial class AccessWeekModelEditDialog : ComponentBase {
		/// <summary>
		/// Starts as an empty model so the markup has something to bind before Show runs; Show
		/// replaces it.
		/// </summary>
		private AccessWeekModelEditDialogModel Model { get; set; } = new();
		private Action<DialogClosedResult, AccessWeekModel2>? _closedCallback;
		/// <summary>
		/// Cleared by Show so that the first render after opening focuses the description input
		/// once, not on every later render.
		/// </summary>
		private bool _defaultFocusSet;

		[Inject]
		private IAppCommonsService AppCommons { get; set; }

		[Inject]
		private IdProviderService IdProvider { get; set; }

		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		[Inject]
		private AccessWeekModelsSharedStateService AccessWeekModelsState { get; set; }

		[Inject]
		private AccessDayModelsSharedStateService AccessDayModelsState { get; set; }

		private bool IsVisible { get; set; } = false;
		private AsFluentValidator Validator { get; set; }

		protected override void OnAfterRender(bool firstRender) {
			base.OnAfterRender(firstRender);
			if (!this._defaultFocusSet) {
				this._defaultFocusSet = true;
				string selector = "#" + IdProvider.GetId("description");
				this.CommonsJs.FocusInputFromBlazor(selector, true);
			}
		}

		private async void ConfirmDialog() {
			// Validate and exit if invalid
			if (!Validator.Context.Validate()) {
				return;
			}

			// Save and exit if an error has occurred
			Func<Task> savingFunction = async () => {
				await AccessWeekModelsState.SaveEntityAsync(Model.AccessWeekModel);
			};

			// A non-null result means the save failed and was handled by the wrapper, so the
			// dialog stays open with the user's input.
			if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
				    savingFunction) != null) {
				return;
			}

			CloseAndNotify(DialogClosedResult.Saved);
		}

		private void CancelDialog() {
			// Unmodified input closes at once; otherwise the close runs only if the user confirms
			// in the unsaved-changes prompt.
			if (!Validator.Context.IsModified()) {
				CloseAndNotify(DialogClosedResult.Cancel);
				return;
			}

			AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
		}

		private void CloseAndNotify(DialogClosedResult result) {
			this.Hide();
			// The model passed here is the same instance given to Show, not a copy, so on Cancel
			// too the caller receives whatever the form wrote into it.
			_closedCallback?.Invoke(result, Model.AccessWeekModel);
		}

		private void Hide() {
			this.IsVisible = false;
			this.StateHasChanged();
		}

		private async Task LoadModelDataAsync(AccessWeekModel2 accessWeekModel) {
			Model = new AccessWeekModelEditDialogModel(accessWeekModel);

			IReadOnlyList<AccessDayModel2> accessDayModels = await AccessDayModelsState.GetEntitiesAsync();
			Model.AccessDayModels = accessDayModels.ToValueLabels();
		}

		public async void Show(AccessWeekModel2 accessWeekModel, Action<DialogClosedResult, AccessWeekModel2> closedCallback = null) {
			_defaultFocusSet = false;
			IdProvider.Reset();
			// A failed load of the day models is shown as an error and the dialog stays shut, instead of escaping this
			// async void method and ending the app.
			if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
				    () => this.LoadModelDataAsync(accessWeekModel)) != null) {
				return;
			}

			// Set only after a successful load, so a failed Show leaves the previous callback in
			// place.
			this._closedCallback = closedCallback;
			this.IsVisible = true;
			this.StateHasChanged();
		}
	}

	public class AccessWeekModelEditDialogModel {
		private readonly AccessWeekModel2 _accessWeekModel;
		public IEnumerable<LongValueLabel> AccessDayModels { get; set; } = Enumerable.Empty<LongValueLabel>();

		public AccessWeekModelEditDialogModel() {
			_accessWeekModel = new AccessWeekModel2();
		}

		public AccessWeekModelEditDialogModel(AccessWeekModel2 accessWeekModel) {
			_accessWeekModel = accessWeekModel;
		}

		public AccessWeekModel2 AccessWeekModel {
			get { return _accessWeekModel; }
		}

		public bool IsNewEntity {
			// An Id of 0 marks an entity that has not been saved yet, such as the one made by the
			// parameterless constructor.
			get { return this._accessWeekModel.Id == 0; }
		}
	}
}
#pragma warning restore CS8618, CS1591
