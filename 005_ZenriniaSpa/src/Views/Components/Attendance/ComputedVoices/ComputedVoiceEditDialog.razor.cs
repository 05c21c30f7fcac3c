/*
 * Code-behind for a Blazor dialog that edits a computed voice and its items. Show clears the
 * element ids, loads the items by RPC, keeps a baseline copy, builds the model with base-voice
 * labels, and only then stores the callback and makes the dialog visible. Confirm runs the
 * FluentValidation rules, which check string limits and uniqueness against the shared
 * computed-voice list, then saves through the shared state and closes only if that succeeds.
 * Cancel asks before closing when the items differ from the baseline or a field was edited. Either
 * way, closing hides the dialog and passes the result and the edited entity to the callback.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Util;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.ComputedVoice;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

using static Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoices
{
    public partial class ComputedVoiceEditDialog
    {
        // defer the setting of the default focus to the first render
        private bool _defaultFocusSet;

        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private ComputedVoicesSharedStateService ComputedVoicesState { get; set; }
        [Inject] private IComputedVoiceRpc ComputedVoiceRpc { get; set; }
        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        /// <summary>
        /// Baseline that CancelDialog compares the current items against. It is empty until the
        /// first Show.
        /// </summary>
        private IEnumerable<ComputedVoiceItem2> _originalComputedVoiceItems = Enumerable.Empty<ComputedVoiceItem2>();

        private ComputedVoiceEditDialogModel Model { get; set; } = new ComputedVoiceEditDialogModel();

        /// <summary>
        /// Stored by Show and may be null. CloseAndNotify invokes it for both Saved and Cancel.
        /// </summary>
        private System.Action<DialogClosedResult, ComputedVoice2> _closedCallback;

        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // Show clears this flag, so the first render after each Show moves focus to the code
            // input. Later renders leave the user's focus alone.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The id comes from the same provider that Show resets, so the selector matches
                // the id generated for the rendered input.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
            }
        }

        // Private Methods

        private async void ConfirmDialog()
        {
            // A failed validation returns with the dialog still open, so the errors stay shown.
            if (!await Validator.ValidateAsync()) { return; }

            // A non-null result means the save threw and the failure was handled by the facade.
            // The dialog then stays open so the user can retry.
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await ComputedVoicesState.SaveEntityAsync(Model.ComputedVoice, Model.ComputedVoiceItems);
            });

            if (error != null) { return; }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Item edits are detected by comparing the collections, because the validator context
            // only tracks the model's fields.
            var collectionComparison = UtilModel.DetectCollectionUpdateOperations(_originalComputedVoiceItems, Model.ComputedVoiceItems);

            // A change of either kind opens the unsaved-changes prompt. Closing then happens only
            // through the callback passed to that prompt.
            if (collectionComparison.HasChanges || Validator.Context.IsModified())
            {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
            }
            else { CloseAndNotify(DialogClosedResult.Cancel); }
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The callback receives the same ComputedVoice instance the dialog edited, even on
            // Cancel.
            _closedCallback?.Invoke(result, Model.ComputedVoice);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(ComputedVoice2 computedVoice)
        {
            // An Id above zero marks a stored entity whose items must be fetched. A new entity (Id
            // 0) starts with no items and makes no RPC call.
            var computedVoiceItems = computedVoice.Id > 0 ? await ComputedVoiceRpc.GetComputedVoiceItemsAsync(computedVoice.Id)
                                                          : Enumerable.Empty<ComputedVoiceItem2>();
            _originalComputedVoiceItems = UtilReflection.ShallowCopyCollection(computedVoiceItems);

            // The model holds the caller's own ComputedVoice2 instance, so field edits land
            // directly on it.
            Model = new ComputedVoiceEditDialogModel(computedVoice, computedVoiceItems);

            var baseVoices = await BaseVoicesState.GetEntitiesAsync();
            Model.BaseVoices = baseVoices.ToValueLabels();
        }

        // Public Methods

        public async void Show(ComputedVoice2 computedVoice, System.Action<DialogClosedResult, ComputedVoice2> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            // Loading finishes before the callback is stored and the dialog becomes visible, so
            // the first visible render already has data.
            await LoadModelDataAsync(computedVoice);

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }

    public class ComputedVoiceEditDialogModel
    {
        public ComputedVoiceEditDialogModel() { ComputedVoice = new ComputedVoice2(); ComputedVoiceItems = Enumerable.Empty<ComputedVoiceItem2>(); }

        public ComputedVoiceEditDialogModel(ComputedVoice2 computedVoice, IEnumerable<ComputedVoiceItem2> computedVoiceItems)
        {
            ComputedVoice = computedVoice;
            ComputedVoiceItems = computedVoiceItems;
        }

        public ComputedVoice2 ComputedVoice { get; set; }
        public IEnumerable<ComputedVoiceItem2> ComputedVoiceItems { get; set; }
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<TypedValueLabelItem<ComputedVoiceUnitType2>> ComputingTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ComputedVoiceUnitType2>();

        /// <summary>
        /// Id 0 is the marker for an entity not yet saved, matching the Id &gt; 0 test in
        /// LoadModelDataAsync.
        /// </summary>
        public bool IsNewEntity => ComputedVoice.Id == 0;
    }

    public class ComputedVoiceEditDialogModelValidator : AbstractValidator<ComputedVoiceEditDialogModel>
    {
        private readonly ComputedVoicesSharedStateService _computedVoicesState;

        public ComputedVoiceEditDialogModelValidator(ComputedVoicesSharedStateService computedVoicesState)
        {
            _computedVoicesState = computedVoicesState;

            // CascadeMode.Stop means the uniqueness lookup runs only after the string rules pass,
            // so an empty or overlong code never reaches the shared state.
            RuleFor(data => data.ComputedVoice.Code)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(true, 30)
                .MustAsync(HasNoDuplicatedCodeAsync)
                    .WithMessage(AppStrings.Validation_CodeAlreadyInUse);

            RuleFor(data => data.ComputedVoice.Description)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(true, 100)
                .MustAsync(HasNoDuplicatedDescriptionAsync)
                    .WithMessage(AppStrings.Validation_DescriptionAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedCodeAsync(ComputedVoiceEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            var computedVoices = await _computedVoicesState.GetEntitiesAsync();

            // The entity's own Id is excluded, so re-saving voice 7 with code "A" does not clash
            // with itself. A new entity (Id 0) is checked against every loaded voice.
            return !computedVoices.Any(o => o.Id != model.ComputedVoice.Id && UtilValidation.SameName(o.Code, code));
        }

        private async Task<bool> HasNoDuplicatedDescriptionAsync(ComputedVoiceEditDialogModel model, string description, CancellationToken cancellationToken)
        {
            var computedVoices = await _computedVoicesState.GetEntitiesAsync();

            // Same self-exclusion as the code check, applied to the description via
            // UtilValidation.SameName.
            return !computedVoices.Any(o => o.Id != model.ComputedVoice.Id && UtilValidation.SameName(o.Description, description));
        }
    }
}
