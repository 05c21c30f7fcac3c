/*
 * A modal dialog for editing one assigned week model. Show clears the focus flag and resets the id
 * provider, then builds a new model holding the entity, the access week model choices from shared
 * state and the numbers other rows already use, and only then becomes visible. Confirming runs the
 * validator first and closes only if it passes; confirming and cancelling both hide the dialog
 * before invoking the stored callback with the result and the edited entity. The first render
 * after each Show focuses the number input once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels
{
	public partial class AssignedWeekModelEditDialog : ComponentBase
    {
        private Action<DialogClosedResult, AssignedWeekModel2> _closedCallback;

		/// <summary>
		/// Cleared by Show and set on the first render after it, so focus moves to the number input
		/// once per opening, not on every re-render.
		/// </summary>
		private bool _defaultFocusSet;

		[Inject]
		private IdProviderService IdProvider { get; set; }

		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		[Inject]
		private AccessWeekModelsSharedStateService AccessWeekModelsState { get; set; }

		private AssignedWeekModelEditDialogModel Model { get; set; } = new AssignedWeekModelEditDialogModel();
	    private bool IsVisible { get; set; }
	    private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
		{
            base.OnAfterRender(firstRender);

			if (!_defaultFocusSet)
			{
				_defaultFocusSet = true;
				CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("number"), true);
			}
        }

	    private void ConfirmDialog()
	    {
			// If validation fails the dialog stays open and no callback runs.
			if (!Validator.Context.Validate())
			{
				return;
			}

			CloseAndNotify(DialogClosedResult.Saved);
	    }

		private void CancelDialog()
		{
			CloseAndNotify(DialogClosedResult.Cancel);
		}

		private void CloseAndNotify(DialogClosedResult result)
		{
			// Hiding comes before the callback, so the dialog is already invisible when the caller
			// reacts and re-renders.
			Hide();
			// On Cancel the same instance comes back, carrying any edits the form made to it, so a
			// caller that must keep its original should pass a copy to Show.
			_closedCallback?.Invoke(result, Model.AssignedWeekModel);
		}

		private void Hide()
		{
			IsVisible = false;
			StateHasChanged();
		}

		/// <summary>
		/// The whole model is replaced, so choices and used numbers from an earlier opening never
		/// carry over.
		/// </summary>
		private async Task LoadModelDataAsync(AssignedWeekModel2 assignedWeekModel, IEnumerable<int> numbersInUse)
		{
			Model = new AssignedWeekModelEditDialogModel(assignedWeekModel)
			{
				AccessWeekModels = (await AccessWeekModelsState.GetEntitiesAsync()).ToValueLabels(),

				NumbersInUse = numbersInUse
			};
		}

        /// <summary>
        /// Being async void, Show returns to its caller at the first await; the dialog becomes
        /// visible and the callback is stored only after the access week models have loaded.
        /// </summary>
        public async void Show(
	        AssignedWeekModel2 assignedWeekModel, IEnumerable<int> numbersInUse, Action<DialogClosedResult, AssignedWeekModel2> closedCallback = null)
        {
	        _defaultFocusSet = false;
	        IdProvider.Reset();
			await LoadModelDataAsync(assignedWeekModel, numbersInUse);
			_closedCallback = closedCallback;
            IsVisible = true;
	        StateHasChanged();
        }
	}

	public class AssignedWeekModelEditDialogModel
    {
		public IEnumerable<LongValueLabel> AccessWeekModels { get; set; } = Enumerable.Empty<LongValueLabel>();
        public AssignedWeekModel2 AssignedWeekModel { get; set; }
		public IEnumerable<int> NumbersInUse { get; set; } = Enumerable.Empty<int>();

        /// <summary>
        /// Example: an Id of 0 or -3 counts as new, while 5 does not.
        /// </summary>
        public bool IsNewEntity => AssignedWeekModel.Id <= 0;

        public AssignedWeekModelEditDialogModel()
        {
            AssignedWeekModel = new AssignedWeekModel2();
        }

		public AssignedWeekModelEditDialogModel(AssignedWeekModel2 dayBand)
        {
            AssignedWeekModel = dayBand;
        }
	}
}
