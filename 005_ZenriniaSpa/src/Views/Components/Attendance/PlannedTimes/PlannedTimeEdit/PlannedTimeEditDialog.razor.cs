/*
 * Shows a modal dialog for editing one planned time, and renders nothing until a caller runs Show
 * with the entry and an optional callback. Show wraps the passed PlannedTime2 in a
 * PlannedTimeEditDialogModel, and the form fields write straight into that same instance through
 * the model. OK validates the form, saves through the RPC service and closes with Saved; Cancel
 * closes with Cancel, asking for confirmation first when the form was modified. Both paths hide
 * the dialog and then hand the result and the edited entry to the callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Exceptions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimeEdit;

public class PlannedTimeEditDialog: ComponentBase
{
	#region Injected properties
	[Inject] private IAppCommonsService AppCommons { get; set; } = default!;
	[Inject] private IdProviderService IdProvider { get; set; } = default!;
	[Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
	[Inject] private IPlannedTimeRpc PlannedTimeRpc { get; set; } = default!;
	#endregion

	#region Private properties
	/// <summary>
	/// Set by each Show and invoked once per close, so a later Show replaces the previous caller's
	/// callback.
	/// </summary>
	private Action<DialogClosedResult, PlannedTime2?>? _closedCallback;
	/// <summary>
	/// Cleared by Show so that the first render after opening moves focus into the date field
	/// exactly once.
	/// </summary>
	private bool _defaultFocusSet;
	private PlannedTimeEditDialogModel Model { get; set; } = new();
	private bool IsVisible { get; set; } 
	/// <summary>
	/// Assigned through the component reference captured in BuildFormContent, so it is only usable
	/// after the form has rendered.
	/// </summary>
	private AsFluentValidator Validator { get; set; } = default!;
	#endregion


	#region Lifecycle event handlers
	protected override void OnAfterRender(bool firstRender)
	{
	    base.OnAfterRender(firstRender);

	    if (!_defaultFocusSet)
	    {
	        _defaultFocusSet = true;

            // The "#" prefix turns the id into a CSS id selector; the key "date" is the same one
            // passed as the date picker's Id, so focus lands on that picker.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("date")!, true);
	    }
	}
	#endregion

	#region Rendering
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
	    // Returning before any frame is emitted removes the whole window from the page when Hide
	    // clears the flag.
	    if (!IsVisible)
	        return;

	    builder.OpenComponent<AsWindowBase>(0);
	    builder.AddAttribute(1, "IsModal", true);
	    builder.AddAttribute(2, "CssClass", "as-planned-time-edit-dialog");
	    builder.AddAttribute(3, "IsVisible", IsVisible);
	    // The title reads the planned time's name followed by "[ID n]", where n is the Id of the
	    // entry being edited; a new entry shows 0.
	    builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
	        titleBuilder.AddContent(5, HtmlHelper.ToHtml(new[] { DataStrings.PlannedTime, " - [ID ", Model.PlannedTime.Id.ToString(), "]" }))));
	    builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
	    builder.CloseComponent();
	}

	private void BuildContent(RenderTreeBuilder builder)
	{
	    builder.OpenComponent<AsEditForm>(7);
	    builder.AddAttribute(8, "Model", Model);
	    builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
	    builder.CloseComponent();

	    builder.OpenComponent<DefaultWindowButtons>(67);
	    // OK and Cancel are bound to methods on this component, so both are handled here and not
	    // inside the window.
	    builder.AddAttribute(68, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
	    builder.AddAttribute(69, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
	    builder.CloseComponent();
	}

	private void BuildFormContent(RenderTreeBuilder builder)
	{
	    builder.OpenComponent<AsFluentValidator>(10);
	    // Keeps the validator instance so ConfirmDialog can validate and CancelDialog can ask
	    // whether anything was modified.
	    builder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
	    builder.CloseComponent();

	    builder.OpenElement(13, "fieldset");
	    builder.AddAttribute(14, "class", "as-planned-time-edit-dialog__form grid-form");

	    builder.OpenElement(15, "div");
	    builder.AddAttribute(16, "class", "as-planned-time-edit-dialog__from-employee-request");
	    builder.OpenComponent<AsCheckBox>(17);
	    builder.AddAttribute(18, "Label", DataStrings.PlannedTimeDataView_FromRequest);
	    // Always disabled, so the checkbox only shows whether the entry came from an employee
	    // request.
	    builder.AddAttribute(19, "Enabled", false);
	    builder.AddAttribute(20, "Value", Model.FromEmployeeRequest);
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.OpenElement(22, "div");
	    builder.AddAttribute(23, "class", "as-planned-time-edit-dialog__canceled");
	    // Unlike the date, times and notes, this checkbox has no IsEnabled binding and stays
	    // editable for entries that came from a request.
	    builder.OpenComponent<AsCheckBox>(24);
	    builder.AddAttribute(25, "Label", DataStrings.PlannedTimeDataView_Canceled);
	    builder.AddAttribute(26, "Validate", (Expression<Func<bool>>)(() => Model.PlannedTime.Canceled));
	    builder.AddAttribute(27, "Value", Model.PlannedTime.Canceled);
	    builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.PlannedTime.Canceled = value));
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.OpenElement(30, "div");
	    builder.AddAttribute(31, "class", "as-planned-time-edit-dialog__date");
	    builder.OpenComponent<AsDatePicker<DateTime>>(32);
	    // Uses the same IdProvider key as OnAfterRender so the focus script can find this input.
	    builder.AddAttribute(33, "Id", IdProvider.GetId("date"));
	    // IsReadonly is true when IdEmployeeRequest is above zero, which disables this field and
	    // the two time fields and the notes below.
	    builder.AddAttribute(34, "IsEnabled", !Model.IsReadonly);
	    builder.AddAttribute(35, "Label", AppStrings.Commons_Date);
	    builder.AddAttribute(36, "Validate", (Expression<Func<DateTime>>)(() => Model.Date));
	    builder.AddAttribute(37, "Value", Model.Date);
	    builder.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.Date = value));
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.OpenElement(40, "div");
	    builder.AddAttribute(41, "class", "as-planned-time-edit-dialog__from-time");
	    builder.OpenComponent<AsTimePicker<DateTime>>(42);
	    builder.AddAttribute(43, "Label", AppStrings.Commons_FromForTime);
	    builder.AddAttribute(44, "IsEnabled", !Model.IsReadonly);
	    builder.AddAttribute(45, "Validate", (Expression<Func<DateTime>>)(() => Model.TimeStart));
	    builder.AddAttribute(46, "Value", Model.TimeStart);
	    builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.TimeStart = value));
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.OpenElement(49, "div");
	    builder.AddAttribute(50, "class", "as-planned-time-edit-dialog__to-time");
	    builder.OpenComponent<AsTimePicker<DateTime>>(51);
	    builder.AddAttribute(52, "Label", AppStrings.Commons_ToForTime);
	    builder.AddAttribute(53, "IsEnabled", !Model.IsReadonly);
	    builder.AddAttribute(54, "Validate", (Expression<Func<DateTime>>)(() => Model.TimeEnd));
	    builder.AddAttribute(55, "Value", Model.TimeEnd);
	    builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.TimeEnd = value));
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.OpenElement(58, "div");
	    builder.AddAttribute(59, "class", "as-planned-time-edit-dialog__notes");
	    builder.OpenComponent<AsTextArea>(60);
	    builder.AddAttribute(61, "Label", AppStrings.Commons_Notes);
	    builder.AddAttribute(62, "IsEnabled", !Model.IsReadonly);
	    builder.AddAttribute(63, "Validate", (Expression<Func<string>>)(() => Model.PlannedTime.Notes));
	    builder.AddAttribute(64, "Value", Model.PlannedTime.Notes);
	    builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PlannedTime.Notes = value));
	    builder.CloseComponent();
	    builder.CloseElement();

	    builder.CloseElement();
	}
	#endregion

	#region Methods and event handlers
	private async void ConfirmDialog()
	{
        // An invalid form leaves the dialog open so the user can see the validation messages.
        if(!Validator.Context.Validate())
            return;

		// A non-null result from the facade stops here, so the dialog stays open and no Saved
		// notification is sent.
		if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
		    { 
		        await PlannedTimeRpc.SavePlannedTimeAsync(Model.PlannedTime);
		    }) 
            is not null)
		    return;

	    CloseAndNotify(DialogClosedResult.Saved);
	}

	private void CancelDialog()
	{
		// Closes at once if nothing was edited; otherwise the close is passed as the action of the
		// unsaved-changes confirmation and only runs if the user confirms.
		if (!Validator.Context.IsModified())
		{
			CloseAndNotify(DialogClosedResult.Cancel);
			return;
		}

		AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
	}

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hides first, so the callback runs after the dialog has been asked to re-render as
        // hidden; it receives the model's entry for both Saved and Cancel.
        Hide();
        _closedCallback?.Invoke(result, Model.PlannedTime);
    }


    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
	#endregion

	#region Public methods
	public void Show(PlannedTime2 plannedTime, Action<DialogClosedResult, PlannedTime2?>? closedCallback = null)
    {
        // The reset, the new model and the callback are all in place before IsVisible is set and
        // the re-render is requested, so the first visible render sees the new entry.
        _defaultFocusSet = false;

        IdProvider.Reset();
        Model = new PlannedTimeEditDialogModel(plannedTime);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
	#endregion
}
