/*
 * Runs an edit dialog for one assigned recalculation. Show loads the recalculations from shared
 * state into a fresh model, stores an optional closing callback and makes the dialog visible.
 * After rendering, focus moves to the priority input once per Show. Confirm validates before
 * closing, while cancel closes directly. Both paths hide the dialog first and then hand the result
 * and the model's item to the callback.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Recalculations;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Util;
using TLocs = Zenrinia.Spa.Resources.MainStrings;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations
{
    public partial class AssignedRecalculationEditDialog : ComponentBase
    {
        #region Injections

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private RecalculationsSharedStateService RecalculationsState { get; set; }
        
        #endregion

        #region Private filed members & properties

        /// <summary>
        /// Holds the callback from the latest Show; when it is null, closing notifies nobody.
        /// </summary>
        private Action<DialogClosedResult, AssignedRecalculation2> _closedCallback;

        private bool _defaultFocusSet;

        private AssignedRecalculationEditDialogModel Model { get; set; } = new();

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        #endregion

        #region Overriden Blazor methods

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // Show clears this flag, so focus is set on the first render after each opening rather
            // than on every re-render.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;

                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("priority"), true);
            }
        }
        
        #endregion
        #region Event handlers

        private void ConfirmDialog()
        {
            // When validation fails, the dialog stays open and no callback runs.
            if (!Validator.Context.Validate())
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();

            // Cancel passes the same model item as Save, so callers must check the result before
            // using the item.
            _closedCallback?.Invoke(result, Model.AssignedRecalculation);
        }

        private void Hide()
        {
            IsVisible = false;

            StateHasChanged();
        }

        #endregion

        #region Private methods

        private async Task LoadModelDataAsync(AssignedRecalculation2 item,
            IEnumerable<AssignedRecalculation2> existingItems)
        {
            var recalculations = await RecalculationsState.GetEntitiesAsync();

            // Replacing the whole model drops any state left from an earlier opening. The
            // recalculations are turned into value/label pairs for selection.
            Model = new AssignedRecalculationEditDialogModel(item)
            {
                ExistingItems = existingItems,
                Recalculations = recalculations.ToValueLabels()
            };
        }

        #endregion
        #region Public Methods

        public async void Show(AssignedRecalculation2 item,
            IEnumerable<AssignedRecalculation2> existingItems,
            Action<DialogClosedResult, AssignedRecalculation2> closedCallback = null)
        {
            _defaultFocusSet = false;

            // IdProvider is reset here, before the model loads and the dialog renders. It is
            // queried again for the "priority" id after render.
            IdProvider.Reset();

            // The load is awaited before the callback and visibility are set, so the dialog
            // appears only once the recalculation options are ready.
            await LoadModelDataAsync(item, existingItems);

            _closedCallback = closedCallback;

            IsVisible = true;

            StateHasChanged();
        }

        #endregion
    }
}
