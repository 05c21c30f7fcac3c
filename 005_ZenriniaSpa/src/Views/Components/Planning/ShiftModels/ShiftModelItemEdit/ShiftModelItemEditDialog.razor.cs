/*
 * Shows a modal window where a shift model item's three restriction flags are toggled, under a
 * read-only line with its weekday and time range. Show wraps the given item in a dialog model,
 * stores the close callback and makes the component visible. Rendering then builds the window, the
 * edit form, the validator and the OK/Cancel buttons. OK validates and Cancel checks for changes,
 * and both end in CloseAndNotify, which hides the window and passes the result and the item to the
 * callback.
 */
namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelItemEdit;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using System;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Util;


/// <summary>
/// Diálogo con los detalles de edición de un ShiftModelItem.
/// </summary>
public class ShiftModelItemEditDialog : Microsoft.AspNetCore.Components.ComponentBase
{
    /// <summary>
    /// Diálogo visible.
    /// </summary>
    private bool IsVisible { get; set; }

    /// <summary>
    /// Starts with a blank item so Model is never null; Show replaces it with a model wrapping the
    /// caller's item.
    /// </summary>
    private ShiftModelItemEditDialogModel Model { get; set; } = new ShiftModelItemEditDialogModel();

    /// <summary>
    /// Set by the component reference capture inside the form each time the window renders.
    /// ConfirmDialog and CancelDialog depend on it being set, and they are reached only from
    /// buttons rendered in that same tree.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;

    [Microsoft.AspNetCore.Components.Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    /// <summary>
    /// Callback que se invoca cuando se cierra el diálogo.
    /// </summary>
    private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Planning.ShiftModelItem2>? _closedCallback;




    /// <summary>
    /// Runs from the OK button and closes with Saved only when the validator's asynchronous check
    /// passes; otherwise it returns and the window stays open.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (!await this.Validator.ValidateAsync()) return;

        this.CloseAndNotify(DialogClosedResult.Saved);
    }


    /// <summary>
    /// An untouched form closes at once with Cancel. With changes, the global unsaved-changes
    /// prompt is shown and the dialog closes only from its confirmed callback, so declining keeps
    /// the window open.
    /// </summary>
    private void CancelDialog()
    {
        if (!this.Validator.Context.IsModified())
        {
            this.CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        this.AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () =>
        {
            this.CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hides before notifying, so the window is already marked hidden when the caller reacts.
        // The item passed is the same instance given to Show, including any flag changes.
        this.Hide();
        _closedCallback?.Invoke(result, this.Model.ShiftModelItem);
    }


    /// <summary>
    /// Oculta el diálogo.
    /// </summary>
    private void Hide()
    {
        this.IsVisible = false;
        this.StateHasChanged();
    }


    /// <summary>
    /// Builds the read-only shift line from the item: the weekday name is looked up by FromTime's
    /// DayOfWeek in the localized table, followed by both times in 24-hour HH:mm. For example, a
    /// Monday item from 22:00 to 06:00 gives the Monday name followed by " - 22:00-06:00".
    /// </summary>
    private string GetShiftDescription()
    {
        var shiftModelItem = this.Model.ShiftModelItem;
        var dayOfWeek = UtilLocalization.GetDaysOfWeek()[shiftModelItem.FromTime.DayOfWeek];
        return $"{dayOfWeek} - {shiftModelItem.FromTime:HH:mm}-{shiftModelItem.ToTime:HH:mm}";
    }


 

    /// <summary>
    /// Muestra el diálogo.
    /// </summary>
    public void Show(
        Gallerio.Zenrinia.DomainModel.Planning.ShiftModelItem2 shiftModelItem,
        Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Planning.ShiftModelItem2>? closedCallback = null)
    {
        // Each call builds a fresh model around the given item, so nothing from an earlier opening
        // carries over; the callback is replaced too and may be null.
        this.Model = new ShiftModelItemEditDialogModel(shiftModelItem);

        _closedCallback = closedCallback;
        this.IsVisible = true;
        this.StateHasChanged();
    }


    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden nothing is emitted, so the window, form and validator leave the render
        // tree, and the next Show builds them again and recaptures Validator.
        if (!this.IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-shift-model-item-edit-dialog");
        builder.AddAttribute(3, "IsVisible", this.IsVisible);
        builder.AddAttribute(4, "Title", new RenderFragment(titleBuilder =>
        {
            titleBuilder.AddContent(5, AppStrings.Planning_ShiftProperties);
        }));
        builder.AddAttribute(6, "Content", new RenderFragment(contentBuilder =>
        {
            contentBuilder.OpenComponent<AsEditForm>(7);
            contentBuilder.AddAttribute(8, "Model", this.Model);
            contentBuilder.AddAttribute(9, "ChildContent", new RenderFragment(formBuilder =>
            {
                formBuilder.OpenComponent<AsFluentValidator>(10);
                formBuilder.AddComponentReferenceCapture(11, value => this.Validator = (AsFluentValidator)value);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(13, "fieldset");
                formBuilder.AddAttribute(14, "class", "as-shift-model-item-edit-dialog__form grid-form");

                formBuilder.OpenElement(15, "div");
                formBuilder.AddAttribute(16, "class", "as-shift-model-item-edit-dialog__shift-description");
                formBuilder.OpenElement(17, "b");
                formBuilder.AddContent(18, AppStrings.Commons_Shift);
                formBuilder.AddMarkupContent(19, "<span>: </span>");
                formBuilder.AddContent(20, this.GetShiftDescription());
                formBuilder.CloseElement();
                formBuilder.CloseElement();

                formBuilder.OpenElement(22, "div");
                formBuilder.AddAttribute(23, "class", "as-shift-model-item-edit-dialog__restrict-to-holidays");
                formBuilder.OpenComponent<AsCheckBox>(24);
                formBuilder.AddAttribute(25, "Label", DataStrings.ShiftModelItem_RestrictToHolidays);
                formBuilder.AddAttribute(26, "Value", this.Model.ShiftModelItem.RestrictToHolidays);
                // Each checkbox reads its flag from the item, and its ValueChanged writes the new
                // value straight back, so the form edits the item passed to Show in place.
                formBuilder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShiftModelItem.RestrictToHolidays = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(29, "div");
                formBuilder.AddAttribute(30, "class", "as-shift-model-item-edit-dialog__restrict-to-before-holidays");
                formBuilder.OpenComponent<AsCheckBox>(31);
                formBuilder.AddAttribute(32, "Label", DataStrings.ShiftModelItem_RestrictToBeforeHolidays);
                formBuilder.AddAttribute(33, "Value", this.Model.ShiftModelItem.RestrictToBeforeHolidays);
                formBuilder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShiftModelItem.RestrictToBeforeHolidays = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(36, "div");
                formBuilder.AddAttribute(37, "class", "as-shift-model-item-edit-dialog__restrict-to-working-days");
                formBuilder.OpenComponent<AsCheckBox>(38);
                formBuilder.AddAttribute(39, "Label", DataStrings.ShiftModelItem_RestrictToWorkingDays);
                formBuilder.AddAttribute(40, "Value", this.Model.ShiftModelItem.RestrictToWorkingDays);
                formBuilder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => this.Model.ShiftModelItem.RestrictToWorkingDays = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            contentBuilder.CloseComponent();

            contentBuilder.OpenComponent<DefaultWindowButtons>(43);
            contentBuilder.AddAttribute(44, "OnClickOk", EventCallback.Factory.Create(this, this.ConfirmDialog));
            contentBuilder.AddAttribute(45, "OnClickCancel", EventCallback.Factory.Create(this, this.CancelDialog));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

}
