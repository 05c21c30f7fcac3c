/*
 * Shows a modal window for editing one meal reservation item. Show receives the item and a
 * callback, loads meal categories and voices from the shared state services, wraps them with the
 * item in a MealReservationItemEditDialogModel, and then makes the window visible. In the form,
 * the category combo narrows the voice combo through the model's filtered MealVoices, and the
 * chosen voice is bound straight into the item. OK runs the captured validator and, if it passes,
 * hides the window and hands the same item instance back to the callback with Saved; Cancel does
 * the same with Cancel. MealReservationItemEditDialogValidator declares that a voice must be
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservationItems
{
    public class MealReservationItemEditDialog : ComponentBase
    {
        private MealReservationItemEditDialogModel Model { get; set; } = new MealReservationItemEditDialogModel();
        private IEnumerable<MealCategory2> MealCategories { get; set; } = Enumerable.Empty<MealCategory2>();
        private IEnumerable<MealVoice2> MealVoices { get; set; } = Enumerable.Empty<MealVoice2>();

        [Inject]
        private MealCategoriesSharedStateService MealCategorySharedState { get; set; }
        [Inject]
        private MealVoicesSharedStateService MealVoiceSharedState { get; set; }
        [Inject]
        private IdProviderService IdProvider { get; set; }
        [Inject]
        private ICommonsJsInterop CommonJs { get; set; }

        #region Events

        /// <summary>
        /// Set by each Show call and invoked from CloseAndNotify. It is replaced rather than
        /// chained, so only the latest caller is notified.
        /// </summary>
        private Action<DialogClosedResult, MealReservationItem2> _closedCallback;

        #endregion

        #region Properties

        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; }

        #endregion

        #region Private properties

        /// <summary>
        /// Show clears this flag so that the next render moves focus to the voice combo once,
        /// instead of on every render.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Lifecycle

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The selector must use the same key that RenderForm passes as Id to the voice
                // combo, since both are produced by IdProvider.GetId.
                CommonJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-meal-voice")}", true);
            }
        }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden nothing is rendered, so the window, form and validator are dropped from
            // the tree. That is also why the IsVisible attribute below is always true when it is
            // passed.
            if (!IsVisible)
                return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-meal-reservation-item-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", new RenderFragment(RenderTitle));
            builder.AddAttribute(5, "Content", new RenderFragment(RenderContent));
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder builder)
        {
            // An Id of 0 or below counts as new and shows the fixed new-item title. Otherwise the
            // title is the data name followed by the Id, e.g. Id 42 gives the name plus " - [ID
            // 42]". The two branches use the distinct sequence numbers 0 and 1.
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.MealReservationItem_TitleNew);
                return;
            }

            builder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.MealReservationItem, " - [ID ", Model.MealReservationItem.Id.ToString(), "]" }));
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(RenderForm));
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            builder.CloseComponent();
        }

        private void RenderForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            // Keeps a reference to the validator instance so ConfirmDialog can call Validate on
            // its context. The reference is assigned only once the form has rendered.
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-meal-reservation-item-edit-dialog__form grid-form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-meal-reservation-item-edit-dialog__meal-category-name");
            builder.OpenComponent<AsComboBox<LongValueLabel, long>>(6);
            builder.AddAttribute(7, "Data", Model.MealCategories);
            builder.AddAttribute(8, "Label", DataStrings.MealCategory);
            // The category is not part of the saved item. It lives only on the model and is used
            // to filter the voice list below.
            builder.AddAttribute(9, "ValueExpression", (Expression<Func<long>>)(() => Model.IdSelectedMealCategory));
            builder.AddAttribute(10, "Value", Model.IdSelectedMealCategory);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.IdSelectedMealCategory = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "as-meal-reservation-item-edit-dialog__meal-voice-name");
            builder.OpenComponent<AsComboBox<LongValueLabel, long>>(14);
            builder.AddAttribute(15, "Id", IdProvider.GetId("id-meal-voice"));
            // The model's MealVoices is read on every render, so after a category change the voice
            // combo lists only voices of that category.
            builder.AddAttribute(16, "Data", Model.MealVoices);
            builder.AddAttribute(17, "Label", DataStrings.MealVoice);
            builder.AddAttribute(18, "ValueExpression", (Expression<Func<long>>)(() => Model.MealReservationItem.IdMealVoice));
            builder.AddAttribute(19, "Value", Model.MealReservationItem.IdMealVoice);
            builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.MealReservationItem.IdMealVoice = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Dialog methods

        private void ConfirmDialog()
        {
            // When validation fails, the window stays open and the callback is not called.
            if (!Validator.Context.Validate())
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #endregion

        #region Aux methods

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before notifying, so the window is already gone when the callback updates the
            // caller.
            Hide();
            // Passes the model's item, which is the same instance given to Show, so edits made
            // through the bindings are visible to the caller.
            _closedCallback?.Invoke(result, Model.MealReservationItem);
        }

        private async Task LoadDataAsync(MealReservationItem2 item)
        {
            // Both lists are fetched on each Show before the model is rebuilt, and any earlier
            // model and its edits are replaced.
            MealCategories = await MealCategorySharedState.GetEntitiesAsync();
            MealVoices = await MealVoiceSharedState.GetEntitiesAsync();

            Model = new MealReservationItemEditDialogModel(item,
                MealCategories.ToValueLabels(),
                MealVoices.ToValueLabels());
        }

        #endregion

        #region Public methods

        public async void Show(MealReservationItem2 item, Action<DialogClosedResult, MealReservationItem2> closedCallback)
        {
            // Resets the focus flag and the id provider before loading, so element ids are
            // generated afresh for this opening.
            _defaultFocusSet = false;
            IdProvider.Reset();

            await LoadDataAsync(item);

            // The callback is stored only after loading completes. The window is made visible
            // last, so the first visible render already has the new model.
            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }

    /// <summary>
    /// Holds the dialog's state: the item being edited, all category and voice options, and the
    /// category chosen in the form.
    /// </summary>
    public class MealReservationItemEditDialogModel
    {
        private readonly IEnumerable<LongValueLabel> _allMealVoices = Enumerable.Empty<LongValueLabel>();
        public IEnumerable<LongValueLabel> MealCategories { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// Parameterless form used as the initial model before any Show, with an empty item and no
        /// options.
        /// </summary>
        public MealReservationItemEditDialogModel()
        {
            MealReservationItem = new MealReservationItem2();
        }

        public MealReservationItemEditDialogModel(MealReservationItem2 item, IEnumerable<LongValueLabel> mealCategories, IEnumerable<LongValueLabel> mealVoices)
        {
            MealReservationItem = item;
            MealCategories = mealCategories;
            _allMealVoices = mealVoices;

            //Establecer el valor selecionado de meal category
            var mealVoice = _allMealVoices.Where(o => o.Value == item.IdMealVoice).SingleOrDefault();
            // When the item's voice is found among the options, its attached MealVoice2 tag gives
            // the category to preselect. If no option matches, the category stays 0.
            // SingleOrDefault throws if two options share the voice's value.
            if (mealVoice != null)
            {
                IdSelectedMealCategory= mealVoice.GetTag<MealVoice2>().IdMealCategory;
            }
        }

        /// <summary>
        /// Indica si se trata de un nuevo elemento
        /// </summary>
        public bool IsNewEntity => MealReservationItem.Id <= 0;


        public MealReservationItem2 MealReservationItem { get; set; }

        /// <summary>
        /// Only drives the filtering of MealVoices; changing it does not clear
        /// MealReservationItem.IdMealVoice.
        /// </summary>
        public long IdSelectedMealCategory { get; set; }

        /// <summary>
        /// Recomputed on each read. It keeps the voices whose MealVoice2 tag has IdMealCategory
        /// equal to IdSelectedMealCategory, e.g. with category 3 selected, only voices of category
        /// 3 are returned.
        /// </summary>
        public IEnumerable<LongValueLabel> MealVoices
        {
            get
            {
                return _allMealVoices
                    .Where(o => o.GetTag<MealVoice2>().IdMealCategory == IdSelectedMealCategory)
                    .ToArray();
            }
        }
    }

    public class MealReservationItemEditDialogValidator : AbstractValidator<MealReservationItemEditDialogModel>
    {
        public MealReservationItemEditDialogValidator()
        {
            // NotEmpty on a long fails for 0, so an item left without a voice is rejected with the
            // generic required-field message.
            RuleFor(data => data.MealReservationItem.IdMealVoice)
                .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);

        }
    }

}
