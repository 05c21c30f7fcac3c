/*
 * Shows a modal dialog that turns a set of selected employee ids into payment batch items and
 * saves them either as a new batch or merged into an existing one. Show resets the per-display
 * state, loads a fresh model and the list of existing batches, stores the close callback and makes
 * the component visible. BuildRenderTree then renders a window with a validated form whose fields
 * depend on the chosen creation mode. OK validates through the captured validator and saves
 * through the shared payment batches state, while Cancel may first ask the user to confirm. Both
 * paths end in CloseAndNotify, which hides the dialog and calls the callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation {

    public class PaymentBatchCreationDialog : ComponentBase {
        private PaymentBatchCreationDialogModel Model { get; set; } = new();

        /// <summary>
        /// Set by Show after the model has loaded and invoked by CloseAndNotify when the dialog
        /// closes; when it is null, no one is notified.
        /// </summary>
        private Action<DialogClosedResult, PaymentBatch>? _closedCallback;

        /// <summary>
        /// Cleared in Show and set only after a successful save, so CloseAndNotify can pass the
        /// saved batch instead of the model's draft. In add-to-existing mode it holds the fetched
        /// target batch.
        /// </summary>
        private PaymentBatch? _savedPaymentBatch;

        /// <summary>
        /// Makes the description field get focus once per Show rather than on every render; Show
        /// sets it back to false.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject]
        private PaymentBatchesSharedStateService PaymentBatchesState { get; set; } = null!;

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;

        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the reference capture in BuildFormContent, so it exists only once the form
        /// has rendered; ConfirmDialog and CancelDialog both read its Context.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        protected override void OnAfterRender(bool firstRender) {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet) {
                _defaultFocusSet = true;

                // The selector must match the Id given to the description text box in
                // BuildFormContent; both are built from the same 'description' key.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("description"), true);
            }
        }

        private async void ConfirmDialog() {
            // When validation fails, the dialog stays open with its fields unchanged so the user
            // can correct them.
            if (!Validator.Context.Validate()) {
                return;
            }

            // The save runs inside RunWaitAndCatchAsync as a processing operation; a non-null
            // result is treated as an error below.
            var operationError = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
                var paymentBatch = Model.PaymentBatch;
                // In create mode these are saved as they are: the new batch from
                // LoadModelDataAsync with one item per selected employee.
                var paymentBathItems = Model.PaymentBatchItems;

                //We are adding data to an existing batch:
                if (Model.SelectedCreationMode == PaymentBatchCreationMode.AddToExistingBatch) {
                    //Get the target payment batch, with its items:
                    (paymentBatch, IEnumerable<PaymentBatchItem>? items) = await PaymentBatchesState.GetEntityWithItemsAsync(Model.IdTargetPaymentBatch!.Value);

                    // A target with no items yields an empty list, so every selected employee is
                    // added.
                    paymentBathItems = items?.ToList() ?? new List<PaymentBatchItem>();

                    //Then add the selected employees that are not already in the payment batch items:
                    foreach (var item in Model.PaymentBatchItems) {
                        // Matching is by employee id against the list as it grows, so existing
                        // items are kept and each selected employee appears only once. For
                        // example, if the target holds employees 1 and 2 and the selection is 2
                        // and 3, the saved list holds 1, 2 and the new item for 3.
                        if (!paymentBathItems.Any(o => (o.IdEmployee == item.IdEmployee))) {
                            paymentBathItems.Add(item);
                        }
                    }
                }

                //Update/create entity:
                await PaymentBatchesState.SaveEntityAsync(paymentBatch, paymentBathItems);

                _savedPaymentBatch = paymentBatch;
            });

            // On error the dialog stays open and the callback is not invoked.
            if (operationError != null) {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog() {
            // An unmodified form closes at once; otherwise the dialog closes only if the user
            // confirms discarding the changes.
            if (!Validator.Context.IsModified()) {
                CloseAndNotify(DialogClosedResult.Cancel);
            } else {
                GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                    CloseAndNotify(DialogClosedResult.Cancel);
                });
            }
        }

        private void CloseAndNotify(DialogClosedResult result) {
            // The callback receives the batch that was saved, or Model.PaymentBatch if nothing
            // was saved.
            Hide();

            _closedCallback?.Invoke(result, _savedPaymentBatch ?? Model.PaymentBatch);
        }

        private void Hide() {
            IsVisible = false;

            // The re-render makes BuildRenderTree emit nothing, which removes the window and its
            // form.
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(IEnumerable<long> idEmployees) {
            // A fresh, unsaved batch scoped to the current domain and company, with an empty
            // description and a payment date on the first day of the current month; any day in the
            // middle of a month gives the 1st of that month.
            var newEntity = new PaymentBatch() {
                IdDomain = AppCommons.AppContext.IdDomain,
                IdCompany = AppCommons.AppContext.IdCompany,
                Description = "",
                PaymentDate = Zenrinia.Commons.Util.UtilDateTime.GetStartOfMonth(DateTime.Today)
            };

            // Creates one item per employee id, so duplicate ids produce duplicate items in create
            // mode.
            var paymentBatchItems = idEmployees.Select(id => new PaymentBatchItem() {
                IdEmployee = id,
                IdDomain = AppCommons.AppContext.IdDomain
            }).ToArray();

            // Replacing the whole model drops the mode, the target and any edits left over from an
            // earlier display.
            Model = new PaymentBatchCreationDialogModel(newEntity, paymentBatchItems);

            var paymentBatches = await PaymentBatchesState.GetEntitiesAsync();

            // Filled after the model is replaced, so the combo box lists the batches on the new
            // model.
            Model.ExistingPaymentBatches = paymentBatches.ToValueLabels();
        }

        public async void Show(IEnumerable<long> idEmployees, Action<DialogClosedResult, PaymentBatch>? closedCallback = null) {
            // Per-display state is reset first, so a reused component starts clean: focus is set
            // again and an earlier save is not reported.
            _defaultFocusSet = false;
            _savedPaymentBatch = null;

            IdProvider.Reset();

            // The load result is not checked, so the dialog becomes visible even if loading
            // reported an error.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
                await LoadModelDataAsync(idEmployees);
            });

            _closedCallback = closedCallback;

            IsVisible = true;

            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // A hidden dialog renders nothing, so the form and its validator are removed, and the
            // validator is captured again each time the dialog opens.
            if (!IsVisible) {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-payment-batch-creation-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder => {
                titleBuilder.AddContent(5, MainStrings.PaymentBatchCreationDialog_TitleNew);
            }));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        private void BuildContent(RenderTreeBuilder builder) {
            builder.OpenComponent<AsEditForm>(7);
            builder.AddAttribute(8, "Model", Model);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
            builder.CloseComponent();

            // The buttons sit outside the edit form, and OK and Cancel run ConfirmDialog and
            // CancelDialog rather than a form submit.
            builder.OpenComponent<DefaultWindowButtons>(45);
            builder.AddAttribute(46, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(47, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder builder) {
            builder.OpenComponent<AsFluentValidator>(10);
            builder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(13, "fieldset");
            builder.AddAttribute(14, "class", "as-payment-batch-creation-dialog__form grid-form");

            //Payment date:
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "as-payment-batch-creation-dialog__payment-date");
            builder.OpenComponent<AsDatePicker<DateTime>>(17);
            builder.AddAttribute(18, "Label", DataStrings.PaymentBatches_PaymentDate);
            builder.AddAttribute(19, "Validate", (Expression<Func<DateTime>>)(() => Model.PaymentBatch.PaymentDate));
            builder.AddAttribute(20, "Value", Model.PaymentBatch.PaymentDate);
            builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.PaymentBatch.PaymentDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Only one of the description box and the target combo is rendered, matching the
            // mode-conditional rules in the model validator.
            if (Model.SelectedCreationMode == PaymentBatchCreationMode.CreateNewBatch) {
                //Description of the new batch:
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "as-payment-batch-creation-dialog__description");
                builder.OpenComponent<AsTextBox>(24);
                // Uses the same 'description' key as the focus call in OnAfterRender.
                builder.AddAttribute(25, "Id", IdProvider.GetId("description"));
                builder.AddAttribute(26, "Label", DataStrings.PaymentBatches_Description);
                builder.AddAttribute(27, "Validate", (Expression<Func<string>>)(() => Model.PaymentBatch.Description));
                builder.AddAttribute(28, "Value", Model.PaymentBatch.Description);
                builder.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PaymentBatch.Description = value));
                builder.CloseComponent();
                builder.CloseElement();
            } else {
                //Target existing batch:
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "as-payment-batch-creation-dialog__id-target-payment-batch");
                builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(32);
                builder.AddAttribute(33, "Items", Model.ExistingPaymentBatches);
                builder.AddAttribute(34, "Label", MainStrings.PaymentBatchCreationDialog_idTargetPaymentBatch);
                builder.AddAttribute(35, "Validate", (Expression<Func<long?>>)(() => Model.IdTargetPaymentBatch));
                builder.AddAttribute(36, "Value", Model.IdTargetPaymentBatch);
                builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdTargetPaymentBatch = value));
                builder.CloseComponent();
                builder.CloseElement();
            }

            //Creation mode:
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "as-payment-batch-creation-dialog__creation-mode");
            builder.OpenComponent<AsRadioGroup<ValueLabelItem, PaymentBatchCreationMode>>(40);
            builder.AddAttribute(41, "Items", Model.CreationModes);
            builder.AddAttribute(42, "Value", Model.SelectedCreationMode);
            // Changing the mode re-renders the form and swaps in the field for the new mode.
            builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<PaymentBatchCreationMode>(this, value => Model.SelectedCreationMode = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
