/*
 * Shows a modal dialog that edits a recalculation profile's description and its list of assigned
 * recalculations. It can also create a new profile, optionally starting from another profile's
 * assignments. ShowAsync must be called first: it loads the model, keeps a baseline of the
 * assignments and makes the dialog visible. The rendered form binds edits straight onto the model,
 * and the captured validator checks the description for presence and uniqueness. OK validates and
 * saves through the shared profile state. Cancel compares the current state with the baseline and
 * asks for confirmation before discarding changes. Both paths hide the dialog and report the
 * outcome to the callback given to ShowAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationProfile;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using static Zenrinia.Spa.Resources.AppStrings;
using static Zenrinia.Spa.Resources.MainStrings;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationProfiles {

    public class RecalculationProfileEditDialogModel {

        public IEnumerable<LongValueLabel> Recalculations { get; set; } = Enumerable.Empty<LongValueLabel>();

        public RecalculationProfileEditDialogModel() {
            this.RecalculationProfile = new RecalculationProfile2();
            this.AssignedRecalculations = Enumerable.Empty<AssignedRecalculation2>();
        }

        public RecalculationProfileEditDialogModel(RecalculationProfile2 recalculationProfile, IEnumerable<AssignedRecalculation2> assignedRecalculations) {
            this.RecalculationProfile = recalculationProfile;
            this.AssignedRecalculations = assignedRecalculations;
        }

        public RecalculationProfile2 RecalculationProfile { get; set; }
        public IEnumerable<AssignedRecalculation2> AssignedRecalculations { get; set; }

        /// <summary>
        /// A profile counts as new only while its Id is 0.
        /// </summary>
        public bool IsNewEntity => RecalculationProfile.Id == 0;
    }

    public class RecalculationProfileEditDialogModelValidator : AbstractValidator<RecalculationProfileEditDialogModel> {

        private readonly RecalculationProfilesSharedStateService _recalculationProfilesState;

        public RecalculationProfileEditDialogModelValidator(RecalculationProfilesSharedStateService recalculationProfilesState) {
            _recalculationProfilesState = recalculationProfilesState;

            // CascadeMode.Stop means the async uniqueness lookup runs only after the basic string
            // rules pass, so an empty description never triggers it.
            RuleFor(data => data.RecalculationProfile.Description)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(required: true)
                .MustAsync(HasNoDuplicatedDescriptionAsync)
                .WithMessage(Validation_NameAlreadyInUse);
        }

        /// <summary>
        /// The profile's own Id is excluded, so saving an existing profile under its unchanged name
        /// passes. A new profile has Id 0, so every stored profile with a nonzero Id is compared
        /// against it.
        /// </summary>
        private async Task<bool> HasNoDuplicatedDescriptionAsync(RecalculationProfileEditDialogModel model, string description, CancellationToken _) {
            var list = await _recalculationProfilesState.GetEntitiesAsync();
            return !list.Any(o => o.Id != model.RecalculationProfile.Id && o.Description.SameName(description));
        }
    }

    public class RecalculationProfileEditDialog : ComponentBase {

        /// <summary>
        /// This is null when ShowAsync is called without a callback, which is why it is invoked
        /// with ?. below.
        /// </summary>
        private Action<DialogClosedResult, RecalculationProfile2> _closedCallback = default!;

        /// <summary>
        /// ShowAsync resets this flag so that focus is moved to the description box once per
        /// showing, not on every render.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
        [Inject] private IdProviderService IdProvider { get; set; } = default!;
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
        [Inject] private RecalculationProfilesSharedStateService RecalculationProfilesState { get; set; } = default!;
        [Inject] private IRecalculationProfileRpc RecalculationProfileRpc { get; set; } = default!;
        [Inject] private RecalculationsSharedStateService RecalculationsState { get; set; } = default!;

        private bool IsVisible { get; set; }

        private RecalculationProfileEditDialogModel Model { get; set; } = new RecalculationProfileEditDialogModel();
        /// <summary>
        /// This is the baseline of assignments taken when the dialog is loaded, which CancelDialog
        /// uses to detect unsaved changes.
        /// </summary>
        private IEnumerable<AssignedRecalculation2> _originalAssignedRecalculations = Enumerable.Empty<AssignedRecalculation2>();
        /// <summary>
        /// Set by the reference capture in the form, so it exists only after the dialog has
        /// rendered visibly. ConfirmDialog and CancelDialog depend on it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // While hidden nothing is rendered, so the window, form and validator are rebuilt each
            // time the dialog is shown.
            if (!IsVisible) {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-recalculation-profile-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder => {
                if (Model.IsNewEntity) {
                    titleBuilder.AddContent(5, RecalculationProfileEditDialog_TitleNew);
                }
                else {
                    // An existing profile shows its label and id. For example, Id 42 renders as
                    // the label followed by " - [ID 42]".
                    titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.RecalculationProfile, " - [ID ", Model.RecalculationProfile.Id.ToString(), "]" }));
                }
            }));
            builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder => {
                contentBuilder.OpenComponent<AsEditForm>(8);
                contentBuilder.AddAttribute(9, "Model", Model);
                contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder => {
                    formBuilder.OpenComponent<AsFluentValidator>(11);
                    formBuilder.AddComponentReferenceCapture(12, component => Validator = (AsFluentValidator)component);
                    formBuilder.CloseComponent();

                    formBuilder.OpenElement(14, "fieldset");
                    formBuilder.AddAttribute(15, "class", "as-recalculation-profile-edit-dialog__form grid-form");

                    formBuilder.OpenElement(16, "div");
                    formBuilder.AddAttribute(17, "class", "as-recalculation-profile-edit-dialog__description");
                    formBuilder.OpenComponent<AsTextBox>(18);
                    // This id must match the selector built in OnAfterRender, or the initial focus
                    // misses the box.
                    formBuilder.AddAttribute(19, "Id", IdProvider.GetId("description"));
                    formBuilder.AddAttribute(20, "Label", DataStrings.RecalculationProfiles_Description);
                    formBuilder.AddAttribute(21, "Validate", (Expression<Func<string>>)(() => Model.RecalculationProfile.Description));
                    formBuilder.AddAttribute(22, "Value", Model.RecalculationProfile.Description);
                    formBuilder.AddAttribute(23, "ValueChanged",
                        EventCallback.Factory.Create<string>(this, value => Model.RecalculationProfile.Description = value));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();

                    formBuilder.OpenElement(25, "div");
                    formBuilder.AddAttribute(26, "class", "as-recalculation-profile-edit-dialog__assigned-recalculations");
                    formBuilder.OpenComponent<AssignedRecalculationsSimpleGrid>(27);
                    formBuilder.AddAttribute(28, "Entities", Model.AssignedRecalculations);
                    formBuilder.AddAttribute(29, "EntitiesChanged",
                        EventCallback.Factory.Create<IEnumerable<AssignedRecalculation2>>(this, value => Model.AssignedRecalculations = value));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();

                    formBuilder.CloseElement();
                }));
                contentBuilder.CloseComponent();

                contentBuilder.OpenComponent<DefaultWindowButtons>(31);
                contentBuilder.AddAttribute(32, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
                contentBuilder.AddAttribute(33, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnAfterRender(bool firstRender) {
            base.OnAfterRender(firstRender);
            if (!_defaultFocusSet) {
                _defaultFocusSet = true;
                // This also runs after the first, hidden render. ShowAsync clears the flag, so the
                // render that makes the dialog visible focuses the box again.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("description"), true);
            }
        }

        private async void ConfirmDialog() {
            // A failed validation leaves the dialog open with its messages shown.
            if (!await Validator.ValidateAsync()) return;

            // RunWaitAndCatchAsync returns any exception instead of throwing it. A non-null result
            // keeps the dialog open so the user can retry or cancel.
            var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                () => RecalculationProfilesState.SaveEntityAsync(Model.RecalculationProfile, Model.AssignedRecalculations), null);
            if (exception != null) {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog() {
            // The dialog closes without asking only when the assignment collection matches the
            // baseline and the edit context reports no field modifications.
            if (!UtilModel.DetectCollectionUpdateOperations(_originalAssignedRecalculations, Model.AssignedRecalculations).HasChanges && !Validator.Context.IsModified()) {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else {
                // The dialog is closed with Cancel only if the user confirms discarding the
                // changes.
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                    CloseAndNotify(DialogClosedResult.Cancel);
                });
            }
        }

        private void CloseAndNotify(DialogClosedResult result) {
            Hide();
            // The callback receives the same profile instance that was edited, for both Saved and
            // Cancel.
            _closedCallback?.Invoke(result, Model.RecalculationProfile);
        }

        private void Hide() {
            IsVisible = false;
            // A re-render is needed so that BuildRenderTree takes its hidden branch and removes
            // the window.
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(RecalculationProfile2 recalculationProfile, long? idCopyFromRecalculationProfile) {
            var assignedRecalculations = Enumerable.Empty<AssignedRecalculation2>();

            // For an existing profile, its own assignments are loaded and any copy source is
            // ignored.
            if (recalculationProfile.Id > 0) {
                assignedRecalculations = await RecalculationProfileRpc.GetAssignedRecalculationsAsync(recalculationProfile.Id);
            }
            else if (idCopyFromRecalculationProfile.HasValue) {
                assignedRecalculations = await RecalculationProfileRpc.GetAssignedRecalculationsAsync(idCopyFromRecalculationProfile.Value);
                // The copied rows have their Id and profile link cleared, so they carry no
                // reference to the source profile or its rows.
                foreach (var ar in assignedRecalculations) {
                    ar.Id = 0;
                    ar.IdRecalculationProfile = 0;
                }
            }

            // The baseline is taken before the model is built, so it reflects the loaded state and
            // not later grid edits.
            _originalAssignedRecalculations = assignedRecalculations.ShallowCopyCollection();
            Model = new RecalculationProfileEditDialogModel(recalculationProfile, assignedRecalculations);

            var list = await RecalculationsState.GetEntitiesAsync();
            // This fills the model's list of available recalculations from the shared
            // recalculation state.
            Model.Recalculations = list.ToValueLabels();
        }

        public async Task ShowAsync(
            RecalculationProfile2 recalculationProfile,
            long? idCopyFromRecalculationProfile,
            Action<DialogClosedResult, RecalculationProfile2> closedCallback = null) {

            _defaultFocusSet = false;
            IdProvider.Reset();

            // A copy source is allowed only for a new profile. With Id 5 and source 3 this throws.
            // With Id 0 and source 3 the assignments are copied. With Id 5 and a null source the
            // check is false, because a null compared with 0 gives false.
            if (recalculationProfile.Id > 0 && idCopyFromRecalculationProfile > 0) {
                throw new ArgumentException("Si possono copiare le impostazioni di un profilo di rielaborazione esistente solo alla creazione di un nuovo utente.", nameof(idCopyFromRecalculationProfile));
            }

            await LoadModelDataAsync(recalculationProfile, idCopyFromRecalculationProfile);

            _closedCallback = closedCallback;
            // The dialog becomes visible only after the new model is loaded, so it never renders
            // showing the previous profile's data.
            IsVisible = true;
            StateHasChanged();
        }
    }
}
