/*
 * Runs a modal dialog for editing one computed voice item. Show clears the focus flag and id
 * provider, loads base voices from shared state into a fresh model, then stores the callback and
 * makes the dialog visible. After the next render, focus moves once to the formula input. Confirm
 * closes with Saved only when validation passes, and Cancel closes with Cancel. Both paths hide
 * the dialog first and then pass the model's item, which is the same object given to Show, to the
 * callback.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoiceItems
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Gallerio.Zenrinia.DomainModel.Attendance;
    using Zenrinia.Spa.Extensions;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Services;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.State.Attendance;
    using Zenrinia.Spa.Util;
    using Zenrinia.Spa.Views.Bases.Buttons;
    using Zenrinia.Spa.Views.Bases.Forms;
    using Zenrinia.Spa.Views.Bases.Validation;
    using Zenrinia.Spa.Views.Components.Computation.Formulas;
    using Zenrinia.Spa.Views.Components.Dialogs;

    public partial class ComputedVoiceItemEditDialog
    {
        #region Injections

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        #endregion Injections

        private ComputedVoiceItemEditDialogModel Model { get; set; } = new ComputedVoiceItemEditDialogModel();

        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Set by Show and called on every close. When Show got no callback it is null, and closing
        /// only hides the dialog.
        /// </summary>
        private Action<DialogClosedResult, ComputedVoiceItem2> _closedCallback;

        /// <summary>
        /// Show clears this and the first render after it sets it, so focus is moved once per
        /// opening rather than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        private bool IsVisible { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!this._defaultFocusSet)
            {
                this._defaultFocusSet = true;
                // The selector is "#" plus the id the provider returns for the "formula" key.
                this.CommonsJs.FocusInputFromBlazor("#" + this.IdProvider.GetId("formula"), true);
            }
        }

        private void ConfirmDialog()
        {
            // On failure the dialog stays open and the callback is not called.
            if (!this.Validator.Context.Validate())
            {
                return;
            }

            this.CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            this.CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            this.Hide();
            // The dialog is hidden before the callback runs. The callback receives the item on
            // Saved and on Cancel alike.
            this._closedCallback?.Invoke(result, this.Model.ComputedVoiceItem);
        }

        private void Hide()
        {
            this.IsVisible = false;
            // Queues a re-render so the hidden state takes effect.
            this.StateHasChanged();
        }

        private async Task LoadModelDataAsync(ComputedVoiceItem2 item)
        {
            var list = await this.BaseVoicesState.GetEntitiesAsync();

            // Replaces the previous model with one that wraps the given item and carries the base
            // voice options.
            this.Model = new ComputedVoiceItemEditDialogModel(item)
            {
                BaseVoices = list.ToValueLabels(false),
            };
        }

        public async void Show(ComputedVoiceItem2 item, Action<DialogClosedResult, ComputedVoiceItem2> closedCallback = null)
        {
            this._defaultFocusSet = false;

            this.IdProvider.Reset();

            // The callback and visibility are set only after loading finishes, so the dialog is
            // not shown with the previous model's data.
            await this.LoadModelDataAsync(item);

            this._closedCallback = closedCallback;
            this.IsVisible = true;
            this.StateHasChanged();
        }
    }
}
