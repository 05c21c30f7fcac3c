using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using FluentValidation;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AutomaticVoices
{
    /// <summary>
    /// Represents an automatic voice edit dialog component.
    /// </summary>
    public partial class AutomaticVoiceEditDialog
    {
        #region Methods

        /// <summary>
        /// Focus runs once per Show because the flag is cleared there and set here; the begin-time
        /// input only exists after a render with IsVisible true, so focusing it before rendering
        /// would find nothing.
        /// </summary>
        protected override void OnAfterRender (bool firstRender)
        {
            // Call base method
            base.OnAfterRender (firstRender);

            // Check
            if (!_defaultFocusSet)
            {
                // Set focus and do not repeat
                _defaultFocusSet = true;
                // The selector must use the same IdProvider key as the begin-time input in the
                // markup, or focus silently misses.
                CommonsJs.FocusInputFromBlazor ("#" + IdProvider.GetId ("begin-time"), true);
            }
        }

        /// <summary>
        /// An invalid form keeps the dialog open and the callback is not invoked, so the caller
        /// only ever receives AcceptOrConfirm with a model that passed validation.
        /// </summary>
        private void ConfirmDialog ()
        {
            // Validate
            if (!Validator.Context.Validate ())
            {
                return;
            }

            // Close the dialog and notify who has called us
            CloseAndNotify (DialogClosedResult.Saved);
        }

        /// <summary>
        /// Closing without a prompt happens only when the validator context reports no
        /// modifications; otherwise the Cancel result is sent only if the user confirms discarding
        /// changes.
        /// </summary>
        private void CancelDialog ()
        {
            // Do not need to show a message for unsaved changes
            if (!Validator.Context.IsModified ())
            {
                CloseAndNotify (DialogClosedResult.Cancel);
            }
            else
            {
                // If the user declines the confirmation, nothing happens and the dialog stays open
                // with its edits.
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges (() => CloseAndNotify (DialogClosedResult.Cancel));
            }
        }

        /// <summary>
        /// Close the dialog and notify who has called us
        /// </summary>
        /// <param name="result">Result</param>
        private void CloseAndNotify (DialogClosedResult result)
        {
            // Hide dialog
            Hide ();

            // Notify who has called us
            _closedCallback?.Invoke (result, Model.AutomaticVoice);
        }

        /// <summary>
        /// Hides the dialog
        /// </summary>
        private void Hide ()
        {
            // Update state and render the dialog
            IsVisible = false;
            // Called directly because Hide is reached from button handlers and the confirmation
            // callback, and the dialog must disappear at once.
            StateHasChanged ();
        }

        /// <summary>
        /// Shows the dialog
        /// </summary>
        /// <param name="automaticVoice">Automatic voice</param>
        /// <param name="closedCallback">Method to execute when the dialog is closed</param>
        public async void Show (AutomaticVoice2 automaticVoice, Action<DialogClosedResult, AutomaticVoice2> closedCallback = null)
        {
            // Set state
            _defaultFocusSet = false;
            // Reset ids before the model is rebuilt so the markup and the focus selector get
            // matching ids for this showing.
            IdProvider.Reset ();

            // Get base voices
            var baseVoices = await BaseVoicesState.GetEntitiesAsync ();

            // Create the dialog model
            Model = new AutomaticVoiceEditDialogModel (automaticVoice, baseVoices)
            {
                BaseVoices = baseVoices.ToValueLabels ()
            };            

            // Set closed callback
            _closedCallback = closedCallback;

            // Show dialog, calling 'StateHasChanged' directly so that it updates immediately
            IsVisible = true;
            // Base voices are awaited first, so the dialog appears only once the combo box data
            // and unit lookup are ready.
            StateHasChanged ();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Whether the default focus has been set
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Method to execute when the dialog is closed
        /// </summary>
        private Action<DialogClosedResult, AutomaticVoice2> _closedCallback;

        #endregion

        #region Injectable

        [Inject] private IAppCommonsService AppCommons { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        #endregion

        #region Properties

        private bool IsVisible { get; set; }

        /// <summary>
        /// A default empty model lets the markup and unit lookup run before Show has supplied a
        /// real entry.
        /// </summary>
        private AutomaticVoiceEditDialogModel Model { get; set; } = new AutomaticVoiceEditDialogModel ();

        private AsFluentValidator Validator { get; set; }

        #endregion
    }
}
