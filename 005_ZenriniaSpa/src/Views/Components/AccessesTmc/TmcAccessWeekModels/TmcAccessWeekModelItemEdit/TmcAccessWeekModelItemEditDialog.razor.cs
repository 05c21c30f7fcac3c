/*
 * Shows a modal Blazor dialog for editing one week-model item: a start time, an end time and flags
 * for each weekday and for holidays. Show must be called before anything appears; it resets the
 * focus flag and the id provider, wraps the passed item in a new dialog model, stores the callback
 * and makes the component visible. While it is visible, the time pickers bind through the model's
 * FromTimeValue and ToTimeValue, and the checkboxes write straight into the item's flags, so every
 * edit changes the caller's item in place. OK validates through the captured validator, and Cancel
 * asks for confirmation when the form is modified. Both paths hide the window and then hand the
 * result and the item to the callback.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelItemEdit
{
    public class TmcAccessWeekModelItemEditDialog : ComponentBase
    {
        /// <summary>
        /// Allows the from-time field to be focused once per opening. The first render after
        /// construction, while the dialog is still hidden, also uses up the flag. Show clears it
        /// again, so the render that makes the window visible does the focusing.
        /// </summary>
        private bool _defaultFocusSet;
        /// <summary>
        /// Set by Show and may be null; CloseAndNotifyAsync only calls it when it is present.
        /// </summary>
        private Func<DialogClosedResult, TmcAccessWeekModelItem, Task> _closedCallback;

        #region Properties

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; }

        /// <summary>
        /// This default wraps a fresh item and is replaced on every Show, so Model is never null
        /// while rendering.
        /// </summary>
        private TmcAccessWeekModelItemEditDialogModel Model { get; set; } = new();
        private bool IsVisible { get; set; }
        /// <summary>
        /// Filled by the reference capture in BuildFormFields, so it stays null until the form has
        /// rendered once; the OK and Cancel handlers rely on that render having happened.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        #endregion

        /// <summary>
        /// Focusing happens after rendering because the input has to exist in the DOM first.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet is false)
            {
                _defaultFocusSet = true;
                // The selector uses the same "from-time" key that AddTimePicker gives the first
                // picker, so the two keys must stay equal.
                CommonsJs.FocusInputFromBlazor( $"#{IdProvider.GetId("from-time")}", true);
            }
        }

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When hidden, nothing is emitted, which removes the window and its form from the
            // render tree entirely.
            if (IsVisible is false)
            {
                return;
            }

            // Sequence numbers are fixed literals so the diffing can match frames between renders;
            // they must stay constant and unique within each builder.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "450px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-tmc-access-week-model-item-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        private void BuildTitle(RenderTreeBuilder builder)
        {
            // An item counts as new when its Id is 0 or negative, and then it gets the plain "new"
            // title.
            if (Model.IsNewEntity)
            {
                builder.AddContent(6, MainStrings.TmcAccessWeekModelItemEditDialog_TitleNew);
                return;
            }

            // For an existing item with Id 42, the title is built from the localized entity name
            // followed by " - [ID 42]".
            builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.TmcAccessWeekModelItem, " - [ID ", Model.TmcAccessWeekModelItem.Id.ToString(), "]" }));
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(9);
            builder.AddAttribute(10, "Model", Model);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormFields);
            builder.CloseComponent();

            // The buttons sit outside the edit form and only call ConfirmDialog and CancelDialog;
            // neither submits the form.
            builder.OpenComponent<DefaultWindowButtons>(90);
            builder.AddAttribute(91, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(92, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildFormFields(RenderTreeBuilder builder)
        {
            // The validator is placed inside the form so it can reach the form's edit context,
            // which the OK and Cancel handlers query later.
            builder.OpenComponent<AsFluentValidator>(12);
            builder.AddComponentReferenceCapture(13, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            builder.OpenElement(15, "fieldset");
            builder.AddAttribute(16, "class", "as-tmc-access-week-model-item-edit-dialog__form grid-form");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-tmc-access-week-model-item-edit-dialog__from-time");
            // ValueExpression points at the item's raw FromTime to identify the field for
            // validation, while the shown value and its setter go through the model's normalizing
            // FromTimeValue. The picker uses sequence numbers 19 to 24.
            AddTimePicker(builder, 19, "from-time", DataStrings.TmcAccessWeekModelItems_FromTime,
                () => Model.TmcAccessWeekModelItem.FromTime, Model.FromTimeValue, value => { Model.FromTimeValue = value; });
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-tmc-access-week-model-item-edit-dialog__to-time");
            AddTimePicker(builder, 28, "to-time", DataStrings.TmcAccessWeekModelItems_ToTime,
                () => Model.TmcAccessWeekModelItem.ToTime, Model.ToTimeValue, value => { Model.ToTimeValue = value; });
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "as-tmc-access-week-model-item-edit-dialog__day-flags-title");
            builder.OpenElement(37, "label");
            builder.AddContent(38, MainStrings.TmcAccessWeekModelItemEditDialog_ApplyToSelectedDays);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "as-tmc-access-week-model-item-edit-dialog__day-flags");
            // Each checkbox uses five sequence numbers (for example 42 to 46), and the calls are
            // spaced six apart so their ranges never overlap.
            AddDayCheckBox(builder, 42, "on-monday", DataStrings.TmcAccessWeekModelItems_OnMonday,
                Model.TmcAccessWeekModelItem.OnMonday, value => { Model.TmcAccessWeekModelItem.OnMonday = value; });
            AddDayCheckBox(builder, 48, "on-tuesday", DataStrings.TmcAccessWeekModelItems_OnTuesday,
                Model.TmcAccessWeekModelItem.OnTuesday, value => { Model.TmcAccessWeekModelItem.OnTuesday = value; });
            AddDayCheckBox(builder, 54, "on-wednesday", DataStrings.TmcAccessWeekModelItems_OnWednesday,
                Model.TmcAccessWeekModelItem.OnWednesday, value => { Model.TmcAccessWeekModelItem.OnWednesday = value; });
            AddDayCheckBox(builder, 60, "on-thursday", DataStrings.TmcAccessWeekModelItems_OnThursday,
                Model.TmcAccessWeekModelItem.OnThursday, value => { Model.TmcAccessWeekModelItem.OnThursday = value; });
            AddDayCheckBox(builder, 66, "on-friday", DataStrings.TmcAccessWeekModelItems_OnFriday,
                Model.TmcAccessWeekModelItem.OnFriday, value => { Model.TmcAccessWeekModelItem.OnFriday = value; });
            AddDayCheckBox(builder, 72, "on-saturday", DataStrings.TmcAccessWeekModelItems_OnSaturday,
                Model.TmcAccessWeekModelItem.OnSaturday, value => { Model.TmcAccessWeekModelItem.OnSaturday = value; });
            AddDayCheckBox(builder, 78, "on-sunday", DataStrings.TmcAccessWeekModelItems_OnSunday,
                Model.TmcAccessWeekModelItem.OnSunday, value => { Model.TmcAccessWeekModelItem.OnSunday = value; });
            AddDayCheckBox(builder, 84, "on-holiday", DataStrings.TmcAccessWeekModelItems_OnHoliday,
                Model.TmcAccessWeekModelItem.OnHoliday, value => { Model.TmcAccessWeekModelItem.OnHoliday = value; });
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence up to sequence + 5, so callers must leave at least six free numbers after
        /// the start value.
        /// </summary>
        private void AddTimePicker(RenderTreeBuilder builder, int sequence, string idKey, string label,
            Expression<Func<DateTime>> valueExpression, DateTime value, Action<DateTime> setValue)
        {
            builder.OpenComponent<AsTimePicker<DateTime>>(sequence);
            builder.AddAttribute(sequence + 1, "Id", IdProvider.GetId(idKey));
            builder.AddAttribute(sequence + 2, "Label", label);
            builder.AddAttribute(sequence + 3, "ValueExpression", valueExpression);
            builder.AddAttribute(sequence + 4, "Value", value);
            builder.AddAttribute(sequence + 5, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, setValue));
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses sequence up to sequence + 4.
        /// </summary>
        private void AddDayCheckBox(RenderTreeBuilder builder, int sequence, string idKey, string label, bool value, Action<bool> setValue)
        {
            builder.OpenComponent<AsCheckBox>(sequence);
            builder.AddAttribute(sequence + 1, "Id", IdProvider.GetId(idKey));
            builder.AddAttribute(sequence + 2, "Label", label);
            builder.AddAttribute(sequence + 3, "Value", value);
            builder.AddAttribute(sequence + 4, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.CloseComponent();
        }

        #endregion

        #region Dialog

        private void ConfirmDialog()
        {
            // When validation fails the dialog stays open and the callback is not called.
            if (Validator.Context.Validate() is false)
            {
                return;
            }

            CloseAndNotifyAsync(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Unmodified forms close at once. Modified ones close only if the user confirms in the
            // global unsaved-changes dialog, and otherwise they stay open.
            if (Validator.Context.IsModified())
            {
                GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
                {
                    CloseAndNotifyAsync(DialogClosedResult.Cancel);
                });
            }
            else
            {
                CloseAndNotifyAsync(DialogClosedResult.Cancel);
            }
        }

        /// <summary>
        /// Hides first so the window disappears before the callback runs, then re-renders so
        /// anything the callback changed is shown. On Cancel the item passed back already holds the
        /// edits, because they were made in place.
        /// </summary>
        private async Task CloseAndNotifyAsync(DialogClosedResult result)
        {
            Hide();
            if (_closedCallback is not null)
            {
                await _closedCallback.Invoke(result, Model.TmcAccessWeekModelItem);
            }

            StateHasChanged();
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #endregion

        /// <summary>
        /// Resets the id provider before the new render creates ids, and clears the focus flag so
        /// the from-time field is focused again.
        /// </summary>
        public void Show(TmcAccessWeekModelItem tmcAccessWeekModelItem, Func<DialogClosedResult, TmcAccessWeekModelItem, Task> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            Model = new TmcAccessWeekModelItemEditDialogModel(tmcAccessWeekModelItem);
            _closedCallback = closedCallback;
            IsVisible = true;

            StateHasChanged();
        }
    }
}
