/*
 * Shows a modal dialog for editing one time pause. The render tree is built by hand in
 * BuildRenderTree. Show loads the base voices from shared state, wraps the given pause in a new
 * model, makes the dialog visible and re-renders. Every field binds two-way to that model, and the
 * time and day fields go through converting properties. OK runs the captured validator before
 * closing with Saved. Cancel closes at once when nothing was modified, and otherwise asks to
 * confirm discarding. Fields write straight into the TimePause2 passed to Show, and the callback
 * receives that same instance for both results.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.TimePauses
{
    public class TimePauseEditDialog : ComponentBase
    {
        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        /// <summary>
        /// Replaced on every Show. The initial empty model only keeps the property non-null before
        /// the first Show.
        /// </summary>
        private TimePauseEditDialogModel Model { get; set; } = new TimePauseEditDialogModel();
        /// <summary>
        /// Stored per Show. When it is null, closing notifies nobody.
        /// </summary>
        private Action<DialogClosedResult, TimePause2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set by the next render, so focus moves once per opening rather than
        /// on every re-render caused by typing.
        /// </summary>
        private bool _defaultFocusSet;
        private bool IsVisible { get; set; }
        /// <summary>
        /// Filled by the component reference capture in RenderFormFields, so it is null until the
        /// visible form has rendered once. ConfirmDialog and CancelDialog depend on it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        #region rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, nothing is rendered, so the window, form and validator leave the tree.
            // A later Show builds new instances, and the reference capture updates Validator.
            if (!IsVisible)
            {
                return;
            }

            // Sequence numbers must stay constant for each call site so Blazor can diff renders.
            // The title fragment uses 6 and 7 and the content fragment uses 9 to 132, which is why
            // this list jumps from 5 to 8. New attributes need unused numbers.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "600px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-time-pause-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(8, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder builder)
        {
            // A new entity gets a fixed title. An existing one shows its id instead.
            if (Model.IsNewEntity)
            {
                builder.AddContent(6, MainStrings.TimePauseEditDialog_TitleNew);
                return;
            }

            // With Id 42, the pieces passed are the pause label, " - [ID ", "42" and "]".
            builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.TimePause, " - [ID ", Model.TimePause.Id.ToString(), "]" }));
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            // The form is bound to the dialog model, not the pause itself, so validation and
            // modification tracking see the wrapper type.
            builder.OpenComponent<AsEditForm>(9);
            builder.AddAttribute(10, "Model", Model);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)RenderFormFields);
            builder.CloseComponent();

            // The buttons sit outside the form. OK does not submit it; ConfirmDialog validates
            // explicitly instead.
            builder.OpenComponent<DefaultWindowButtons>(130);
            builder.AddAttribute(131, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(132, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void RenderFormFields(RenderTreeBuilder builder)
        {
            // Placed inside the form's child content so it shares the form's context. Its Context
            // is what ConfirmDialog and CancelDialog query.
            builder.OpenComponent<AsFluentValidator>(12);
            builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(15, "fieldset");
            builder.AddAttribute(16, "class", "as-time-pause-edit-dialog__form grid-form");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-time-pause-edit-dialog__description");
            builder.OpenComponent<AsTextBox>(19);
            builder.AddAttribute(20, "Id", IdProvider.GetId("description"));
            builder.AddAttribute(21, "Label", DataStrings.TimePauses_Description);
            builder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.TimePause.Description));
            builder.AddAttribute(23, "Value", Model.TimePause.Description);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.TimePause.Description = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-time-pause-edit-dialog__pause-type");
            // Options come from the enum label list the model builds when it is constructed.
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimePauseType2>, TimePauseType2>>(28);
            builder.AddAttribute(29, "Id", IdProvider.GetId("pause-type"));
            builder.AddAttribute(30, "Data", Model.PauseTypes);
            builder.AddAttribute(31, "Label", DataStrings.TimePauses_PauseType);
            builder.AddAttribute(32, "Validate", (Expression<Func<TimePauseType2>>)(() => Model.TimePause.PauseType));
            builder.AddAttribute(33, "Value", Model.TimePause.PauseType);
            builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<TimePauseType2>(this, value => Model.TimePause.PauseType = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "as-time-pause-edit-dialog__begin-time");
            builder.OpenComponent<AsTimePicker<DateTime>>(38);
            builder.AddAttribute(39, "Id", IdProvider.GetId("begin-time"));
            builder.AddAttribute(40, "Label", DataStrings.TimePauses_BeginTime);
            // Validate points at TimePause.BeginTime while Value goes through BeginTimeValue.
            // Messages therefore attach to the stored field, while the picker edits the converted
            // DateTime.
            builder.AddAttribute(41, "Validate", (Expression<Func<DateTime>>)(() => Model.TimePause.BeginTime));
            builder.AddAttribute(42, "Value", Model.BeginTimeValue);
            builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.BeginTimeValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "as-time-pause-edit-dialog__end-time");
            builder.OpenComponent<AsTimePicker<DateTime>>(47);
            builder.AddAttribute(48, "Id", IdProvider.GetId("end-time"));
            builder.AddAttribute(49, "Label", DataStrings.TimePauses_EndTime);
            builder.AddAttribute(50, "Validate", (Expression<Func<DateTime>>)(() => Model.TimePause.EndTime));
            builder.AddAttribute(51, "Value", Model.EndTimeValue);
            builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.EndTimeValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "as-time-pause-edit-dialog__day");
            builder.OpenComponent<AsCheckBox>(56);
            builder.AddAttribute(57, "Id", IdProvider.GetId("day"));
            builder.AddAttribute(58, "Label", DataStrings.TimePauses_Day);
            // Bound through DayValue, which maps the integer Day to a checkbox state.
            builder.AddAttribute(59, "Validate", (Expression<Func<bool>>)(() => Model.DayValue));
            builder.AddAttribute(60, "Value", Model.DayValue);
            builder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.DayValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "as-time-pause-edit-dialog__id-voice-to-generate");
            // Lists the base voices loaded in Show. The overflow voice combo further down reuses
            // the same list.
            builder.OpenComponent<AsComboBox<LongValueLabel, long>>(65);
            builder.AddAttribute(66, "Id", IdProvider.GetId("id-voice-to-generate"));
            builder.AddAttribute(67, "Data", Model.BaseVoices);
            builder.AddAttribute(68, "Label", DataStrings.TimePauses_IdVoiceToGenerate);
            builder.AddAttribute(69, "Validate", (Expression<Func<long>>)(() => Model.TimePause.IdVoiceToGenerate));
            builder.AddAttribute(70, "Value", Model.TimePause.IdVoiceToGenerate);
            builder.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.TimePause.IdVoiceToGenerate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "as-time-pause-edit-dialog__overflow-management-type");
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<PauseOverflowManagementType2>, PauseOverflowManagementType2>>(75);
            builder.AddAttribute(76, "Id", IdProvider.GetId("overflow-management-type"));
            builder.AddAttribute(77, "Data", Model.PauseOverflowManagementTypes);
            builder.AddAttribute(78, "Label", DataStrings.TimePauses_OverflowManagementType);
            builder.AddAttribute(79, "Validate", (Expression<Func<PauseOverflowManagementType2>>)(() => Model.TimePause.OverflowManagementType));
            builder.AddAttribute(80, "Value", Model.TimePause.OverflowManagementType);
            builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<PauseOverflowManagementType2>(this, value => Model.TimePause.OverflowManagementType = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "as-time-pause-edit-dialog__id-overflow-voice");
            builder.OpenComponent<AsComboBox<LongValueLabel, long>>(85);
            builder.AddAttribute(86, "Id", IdProvider.GetId("id-overflow-voice"));
            builder.AddAttribute(87, "Data", Model.BaseVoices);
            builder.AddAttribute(88, "Label", DataStrings.TimePauses_IdOverflowVoice);
            builder.AddAttribute(89, "Validate", (Expression<Func<long>>)(() => Model.TimePause.IdOverflowVoice));
            builder.AddAttribute(90, "Value", Model.TimePause.IdOverflowVoice);
            builder.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.TimePause.IdOverflowVoice = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "as-time-pause-edit-dialog__min-time");
            // AsDayTimeInput edits an integer count through Minutes and MinutesChanged rather than
            // Value and ValueChanged.
            builder.OpenComponent<AsDayTimeInput>(95);
            builder.AddAttribute(96, "Id", IdProvider.GetId("min-time"));
            builder.AddAttribute(97, "Label", DataStrings.TimePauses_MinTime);
            builder.AddAttribute(98, "Validate", (Expression<Func<int>>)(() => Model.TimePause.MinTime));
            builder.AddAttribute(99, "Minutes", Model.TimePause.MinTime);
            builder.AddAttribute(100, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.TimePause.MinTime = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "as-time-pause-edit-dialog__max-time");
            builder.OpenComponent<AsDayTimeInput>(104);
            builder.AddAttribute(105, "Id", IdProvider.GetId("max-time"));
            builder.AddAttribute(106, "Label", DataStrings.TimePauses_MaxTime);
            builder.AddAttribute(107, "Validate", (Expression<Func<int>>)(() => Model.TimePause.MaxTime));
            builder.AddAttribute(108, "Minutes", Model.TimePause.MaxTime);
            builder.AddAttribute(109, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.TimePause.MaxTime = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(111, "div");
            builder.AddAttribute(112, "class", "as-time-pause-edit-dialog__tolerance");
            builder.OpenComponent<AsNumericTextBox<int>>(113);
            builder.AddAttribute(114, "Id", IdProvider.GetId("tolerance"));
            builder.AddAttribute(115, "Label", DataStrings.TimePauses_Tolerance);
            builder.AddAttribute(116, "Validate", (Expression<Func<int>>)(() => Model.TimePause.Tolerance));
            builder.AddAttribute(117, "Width", "80px");
            builder.AddAttribute(118, "Value", Model.TimePause.Tolerance);
            builder.AddAttribute(119, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.TimePause.Tolerance = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(121, "div");
            builder.AddAttribute(122, "class", "as-time-pause-edit-dialog__presence-threshold");
            builder.OpenComponent<AsDayTimeInput>(123);
            builder.AddAttribute(124, "Id", IdProvider.GetId("presence-threshold"));
            builder.AddAttribute(125, "Label", DataStrings.TimePauses_PresenceThreshold);
            builder.AddAttribute(126, "Validate", (Expression<Func<int>>)(() => Model.TimePause.PresenceThreshold));
            builder.AddAttribute(127, "Minutes", Model.TimePause.PresenceThreshold);
            builder.AddAttribute(128, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.TimePause.PresenceThreshold = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the fieldset opened at the start of the field list.
            builder.CloseElement();
        }

        #endregion

        #region behavior

        /// <summary>
        /// Runs after every render, including the first render while still hidden. Show clears the
        /// flag again so the focus attempt repeats once the fields exist.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;

                // The selector only matches if GetId("description") returns the same id here as it
                // did for the text box during rendering.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
            }
        }

        /// <summary>
        /// Invalid input leaves the dialog open and does not call the callback.
        /// </summary>
        private void ConfirmDialog()
        {
            if (!Validator.Context.Validate())
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// With no modifications the dialog closes immediately. Otherwise closing is handed to the
        /// global unsaved-changes prompt as its callback, so it happens only if that prompt invokes
        /// it.
        /// </summary>
        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        /// <summary>
        /// Hiding comes before the callback, so a callback that calls Show again ends with the
        /// dialog visible.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.TimePause);
        }

        /// <summary>
        /// An explicit re-render is needed because Hide can run from the unsaved-changes prompt's
        /// callback, which is not an event of this component.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #endregion

        #region public interface

        /// <summary>
        /// As async void, Show returns to the caller before the base voices load. The dialog
        /// appears only after they arrive, and the caller cannot await or catch that work. The
        /// focus flag and ids are reset before the new content renders.
        /// </summary>
        public async void Show(TimePause2 timePause, Action<DialogClosedResult, TimePause2> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            var baseVoices = await BaseVoicesState.GetEntitiesAsync();
            // The model is replaced only after loading, so the combo boxes already hold their
            // options on the first visible render.
            Model = new TimePauseEditDialogModel(timePause)
            {
                BaseVoices = baseVoices.ToValueLabels()
            };
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }
}
