/*
 * A modal Blazor dialog for editing a single custom computation profile item's priority and
 * recalculation, with FluentValidation rules that enforce both fields. A caller invokes Show with
 * the item, its sibling items and a callback. Show loads recalculation options from shared state,
 * builds a fresh model around the passed item, and makes the dialog visible. The priority and
 * recalculation inputs write straight into that item. OK runs validation first and then closes
 * with Saved, while Cancel closes at once; either way the callback receives the result together
 * with the same item instance.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Localization;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfileItems
{
    public class CustomComputationProfileItemEditDialog : ComponentBase
    {
        #region Injections

        [Inject]
        IdProviderService IdProvider { get; set; }

		[Inject]
		ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        RecalculationsSharedStateService RecalculationsState { get; set; }

		#endregion

		#region Properties

		/// <summary>
		/// Starts as an empty placeholder so the first render has a model before Show runs, and is
		/// replaced on each Show.
		/// </summary>
		private CustomComputationProfileItemEditDialogModel Model { get; set; }
            = new CustomComputationProfileItemEditDialogModel();

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        #endregion

        #region Events Callbacks

        /// <summary>
        /// Stored by Show and used only when the dialog closes, so its value is whatever the latest
        /// Show passed in, possibly null.
        /// </summary>
        private Action<DialogClosedResult, CustomComputationProfileItem> _closedCallback;

        #endregion

        /// <summary>
        /// Limits focusing to one attempt per opening; Show clears it so the next render after
        /// reopening moves focus again.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// The element is looked up by the same generated id the recalculation combo box receives
        /// during rendering. Focus must happen after render, because the input exists in the DOM
        /// only then.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet)
            {
                return;
            }

            _defaultFocusSet = true;

            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("id-recalculation"), true);
        }

        #region Event Handlers

        #region Buttons

        private void ConfirmDialog()
        {
            // Validator is captured from the rendered form, so this relies on the dialog having
            // been rendered visible; failing rules keep the dialog open.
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

        #endregion

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Closes the dialog and notifies the dialog closed callback.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before notifying, so a callback that reopens the dialog through Show is not
            // undone by a later hide.
            Hide();
            // Model wraps the item passed to Show by reference, and the inputs write into it. The
            // callback therefore gets the caller's own object, carrying any edits, for both Saved
            // and Cancel.
            _closedCallback?.Invoke(result, Model.CustomComputationProfileItem);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Waits for the recalculation list before creating the model so the combo box never
        /// renders with a partial option list.
        /// </summary>
        private async Task LoadModelDataAsync(CustomComputationProfileItem item, IEnumerable<CustomComputationProfileItem> existingItems)
        {
            var recalculations = await RecalculationsState.GetEntitiesAsync();

            Model = new CustomComputationProfileItemEditDialogModel(item)
            {
                ExistingItems = existingItems,
                Recalculations = recalculations.ToValueLabels()
            };
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the edit dialog.
        /// </summary>
        /// <param name="item">The item to be edited.</param>
        /// <param name="existingItems">The items already present, used to check priorities.</param>
        /// <param name="closedCallback">The callback to be called after the dialog is closed.</param>
        public async void Show(CustomComputationProfileItem item, IEnumerable<CustomComputationProfileItem> existingItems, Action<DialogClosedResult, CustomComputationProfileItem> closedCallback = null)
        {
            // The flag and ids are reset before the await, so generated ids are fresh for this
            // opening and match what OnAfterRender later looks up.
            _defaultFocusSet = false;
            IdProvider.Reset();

            await LoadModelDataAsync(item, existingItems);

            _closedCallback = closedCallback;
            // The callback and visibility are set only after loading completes, so nothing renders
            // or closes against the previous model in between.
            IsVisible = true;

            StateHasChanged();
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Renders nothing while hidden, which also removes the validator and inputs from the tree.
        /// The integer arguments are fixed sequence numbers that Blazor uses to match frames across
        /// renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (IsVisible)
            {
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "IsModal", true);
                builder.AddAttribute(2, "CssClass", "as-custom-computation-profile-item-edit-dialog");
                builder.AddAttribute(3, "IsVisible", IsVisible);
                builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
                {
                    // A new entity gets a localized title. An existing one with Id 42 shows the
                    // item label followed by " - [ID 42]".
                    if (Model.IsNewEntity)
                    {
                        titleBuilder.AddContent(5, MainStrings.CustomComputationProfileItemEditDialog_TitleNew);
                        return;
                    }

                    titleBuilder.AddContent(6, HtmlHelper.ToHtml(new string[] { DataStrings.CustomComputationProfileItem, " - [ID ", Model.CustomComputationProfileItem.Id.ToString(), "]" }));
                }));
                builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenComponent<AsEditForm>(8);
                    contentBuilder.AddAttribute(9, "Model", Model);
                    contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder =>
                    {
                        formBuilder.OpenComponent<AsFluentValidator>(11);
                        // Re-captured on every visible render; ConfirmDialog uses this reference
                        // to run validation.
                        formBuilder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
                        formBuilder.CloseComponent();

                        formBuilder.OpenElement(14, "fieldset");
                        formBuilder.AddAttribute(15, "class", "as-custom-computation-profile-item-edit-dialog__form grid-form");

                        formBuilder.OpenElement(16, "div");
                        formBuilder.AddAttribute(17, "class", "as-custom-computation-profile-item-edit-dialog__priority");
                        formBuilder.OpenComponent<AsNumericTextBox<int>>(18);
                        formBuilder.AddAttribute(19, "Id", IdProvider.GetId("prioprity"));
                        formBuilder.AddAttribute(20, "Label", DataStrings.CustomComputationProfileItems_Priority);
                        // The expression identifies the bound field for the edit context, so
                        // validation messages attach to this input.
                        formBuilder.AddAttribute(21, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => Model.CustomComputationProfileItem.Priority));
                        formBuilder.AddAttribute(22, "Value", Model.CustomComputationProfileItem.Priority);
                        formBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.CustomComputationProfileItem.Priority = value));
                        formBuilder.CloseComponent();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(25, "div");
                        formBuilder.AddAttribute(26, "class", "as-custom-computation-profile-item-edit-dialog__id-recalculation");
                        formBuilder.OpenComponent<AsComboBox<LongValueLabel, long>>(27);
                        formBuilder.AddAttribute(28, "Id", IdProvider.GetId("id-recalculation"));
                        formBuilder.AddAttribute(29, "Data", Model.Recalculations);
                        formBuilder.AddAttribute(30, "Label", DataStrings.CustomComputationProfileItems_IdRecalculation);
                        formBuilder.AddAttribute(31, "ValueExpression", (System.Linq.Expressions.Expression<Func<long>>)(() => Model.CustomComputationProfileItem.IdRecalculation));
                        formBuilder.AddAttribute(32, "Value", Model.CustomComputationProfileItem.IdRecalculation);
                        formBuilder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.CustomComputationProfileItem.IdRecalculation = value));
                        formBuilder.CloseComponent();
                        formBuilder.CloseElement();

                        formBuilder.CloseElement();
                    }));
                    contentBuilder.CloseComponent();

                    contentBuilder.OpenComponent<DefaultWindowButtons>(35);
                    // Both callbacks are created against this component, so Blazor re-renders it
                    // after a button handler runs.
                    contentBuilder.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                    contentBuilder.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                    contentBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the edited item plus the data the validator needs: the sibling items for the priority
    /// check and the recalculation options.
    /// </summary>
    public class CustomComputationProfileItemEditDialogModel
    {
        public CustomComputationProfileItemEditDialogModel()
        {
            CustomComputationProfileItem = new CustomComputationProfileItem();
        }

        public CustomComputationProfileItemEditDialogModel(CustomComputationProfileItem item)
        {
            CustomComputationProfileItem = item;
        }

        public bool IsNewEntity
        {
            get
            {
                // Any Id of zero or less counts as unsaved, e.g. a default-constructed item with
                // Id 0.
                return CustomComputationProfileItem.Id <= 0;
            }
        }

        public CustomComputationProfileItem CustomComputationProfileItem { get; set; }

        /// <summary>
        /// Defaults to empty so binding and validation never see null before Show assigns real
        /// values.
        /// </summary>
        public IEnumerable<LongValueLabel> Recalculations { get; set; }
            = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<CustomComputationProfileItem> ExistingItems { get; set; }
            = Enumerable.Empty<CustomComputationProfileItem>();
    }

    public class CustomComputationProfileItemEditDialogModelValidator : AbstractValidator<CustomComputationProfileItemEditDialogModel>
    {
        public CustomComputationProfileItemEditDialogModelValidator()
        {
            // For a long, NotEmpty fails on the default 0, so an item with no recalculation chosen
            // is rejected.
            RuleFor(data => data.CustomComputationProfileItem.IdRecalculation)
                .NotEmpty()
			.WithMessage(AppStrings.Validation_GenericFieldRequired);

			RuleFor(data => data.CustomComputationProfileItem.Priority)
                .Must(PriorityNotDuplicated)
                .WithMessage(AppStrings.Validation_ValueAlreadyInUse);
        }

        /// <summary>
        /// Passes when no other item has the same priority, and the item's own Id is excluded so it
        /// never conflicts with itself. Example: siblings (Id 5, priority 1) and (Id 7, priority
        /// 2). Editing Id 5 with priority 1 passes, while a new item with Id 0 and priority 2
        /// fails.
        /// </summary>
        private static bool PriorityNotDuplicated(CustomComputationProfileItemEditDialogModel model, int priority)
        {
            return !model.ExistingItems.Any(o => o.Priority == priority && o.Id != model.CustomComputationProfileItem.Id);
        }
    }
}
