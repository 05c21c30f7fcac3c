/*
 * Renders a modal window with a form to create or edit one employee competence, covering its code,
 * its name and whether it is bonded to a planning unit. Show must run first: it resets the id
 * provider, wraps the entity in a fresh model, stores the close callback and makes the window
 * visible, and BuildRenderTree draws nothing until then. OK validates through the validator
 * captured at render, saves through the shared state service inside a wait-and-catch wrapper and
 * then closes with Saved. Cancel closes at once, or only after the user confirms discarding
 * unsaved changes if the form was modified. Closing always hides the window before the callback
 * receives the result and the model's entity.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Services;

#nullable enable
namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;

/// <summary>
/// Diálogo de alta/edición de una competencia de empleado
/// </summary>
public class EmployeeCompetenceEditDialog : ComponentBase
{
	[Inject]
	private IAppCommonsService AppCommons { get; set; } = null!;

	[Inject]
	private IdProviderService IdProvider { get; set; } = null!;

	[Inject]
	private ICommonsJsInterop CommonsJs { get; set; } = null!;

	[Inject]
	private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; } = null!;

	/// <summary>
	/// Replaced on every Show, so the form binds to the entity held by the current model, and
	/// IsNewEntity picks the title.
	/// </summary>
	EmployeeCompetenceEditDialogModel Model { get; set; } = new();

	private bool IsVisible { get; set; }

	/// <summary>
	/// Assigned by the component reference capture in BuildRenderTree, so it is only usable once
	/// the dialog has been shown and rendered.
	/// </summary>
	private AsFluentValidator Validator { get; set; } = null!;
	private Action<DialogClosedResult, EmployeeCompetence2>? _closedCallback;
	/// <summary>
	/// Show clears this flag so that the initial focus is requested once per showing rather than on
	/// every re-render.
	/// </summary>
	private bool _defaultFocusSet = false;

	/// <inheritdoc />
	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);

		// After the first pass, the flag blocks further focus calls, so later re-renders caused by
		// typing do not steal focus back to the code box.
		if (_defaultFocusSet == false)
		{
			_defaultFocusSet = true;
			// The selector targets the same id that BuildRenderTree passes to the code text box,
			// because both come from GetId("code").
			CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}");
		}
	}

	private async void ConfirmDialog()
	{
		// On failure the dialog stays open, so the validation messages remain visible.
		var isValid = await Validator.ValidateAsync();
		if (isValid == false)
			return;

		var employeeCompetence = Model.EmployeeCompetence;
		var result = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
		{
			employeeCompetence = await EmployeeCompetencesState.SaveEntityAsync(employeeCompetence);
		});
		// A non-null result returns early and leaves the dialog open without calling back. Only a
		// null result reaches CloseAndNotify.
		if (result != null)
			return;

		CloseAndNotify(DialogClosedResult.Saved);
	}

	private void CancelDialog()
	{
		// An untouched form closes immediately. Otherwise the close is passed as the confirmation
		// action, so it runs only if the user accepts losing the changes.
		if (Validator.Context.IsModified() == false)
		{
			CloseAndNotify(DialogClosedResult.Cancel);
		}
		else
		{
			AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
		}
	}

	private void CloseAndNotify(DialogClosedResult result)
	{
		// The window is hidden before the caller's callback runs, so the caller reacts to an
		// already closed dialog.
		Hide();
		_closedCallback?.Invoke(result, Model.EmployeeCompetence);
	}

	/// <summary>
	/// Ocultar el diálogo
	/// </summary>
	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}

	/// <summary>
	/// Muestra el diálogo
	/// </summary>
	public void Show(EmployeeCompetence2 employeeCompetence, Action<DialogClosedResult, EmployeeCompetence2>? closedCallback = null)
	{
		_defaultFocusSet = false;
		// Resetting the ids before building the new model lets the next render produce fresh ids
		// for the code, name and checkbox inputs.
		IdProvider.Reset();
		Model = new EmployeeCompetenceEditDialogModel(employeeCompetence);
		_closedCallback = closedCallback;

		IsVisible = true;
		StateHasChanged();
	}

	/// <inheritdoc />
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Hidden dialogs render nothing, so the inputs and the validator exist only while the
		// dialog is visible.
		if (IsVisible == false)
			return;

		builder.OpenComponent<AsWindowBase>(0);
		builder.AddAttribute(1, "Width", "350px");
		builder.AddAttribute(2, "IsModal", true);
		builder.AddAttribute(3, "CssClass", "as-employee-competence-edit-dialog");
		builder.AddAttribute(4, "IsVisible", IsVisible);
		builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
		{
			if (Model.IsNewEntity)
			{
				titleBuilder.AddContent(6, MainStrings.EmployeeCompetenceEditDialog_TitleNew);
				return;
			}

			// For an existing entity with Id 42, the parts form a title like "label - [ID 42]".
			titleBuilder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.EmployeeCompetence, " - [ID ", Model.EmployeeCompetence.Id.ToString(), "]" }));
		}));
		builder.AddAttribute(8, "Content", (RenderFragment)(contentBuilder =>
		{
			contentBuilder.OpenComponent<AsEditForm>(9);
			contentBuilder.AddAttribute(10, "Model", Model);
			contentBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(formBuilder =>
			{
				formBuilder.OpenComponent<AsFluentValidator>(12);
				// Captures the validator instance that ConfirmDialog and CancelDialog use.
				formBuilder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
				formBuilder.CloseComponent();

				formBuilder.OpenElement(15, "fieldset");
				formBuilder.AddAttribute(16, "class", "as-employee-competence-edit-dialog__form grid-form");

				formBuilder.OpenElement(17, "div");
				formBuilder.AddAttribute(18, "class", "as-employee-competence-edit-dialog__code");
				formBuilder.OpenComponent<AsTextBox>(19);
				formBuilder.AddAttribute(20, "Id", IdProvider.GetId("code"));
				formBuilder.AddAttribute(21, "Label", DataStrings.EmployeeCompetences_Code);
				// The Validate expression tells the text box which property to report messages
				// for. Value and ValueChanged write straight into the model's entity.
				formBuilder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.EmployeeCompetence.Code));
				formBuilder.AddAttribute(23, "Value", Model.EmployeeCompetence.Code);
				formBuilder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => Model.EmployeeCompetence.Code = value));
				formBuilder.CloseComponent();
				formBuilder.CloseElement();

				formBuilder.OpenElement(26, "div");
				formBuilder.AddAttribute(27, "class", "as-employee-competence-edit-dialog__name");
				formBuilder.OpenComponent<AsTextBox>(28);
				formBuilder.AddAttribute(29, "Id", IdProvider.GetId("name"));
				formBuilder.AddAttribute(30, "Label", DataStrings.EmployeeCompetences_Name);
				formBuilder.AddAttribute(31, "Validate", (Expression<Func<string>>)(() => Model.EmployeeCompetence.Name));
				formBuilder.AddAttribute(32, "Value", Model.EmployeeCompetence.Name);
				formBuilder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => Model.EmployeeCompetence.Name = value));
				formBuilder.CloseComponent();
				formBuilder.CloseElement();

				formBuilder.OpenElement(35, "div");
				formBuilder.AddAttribute(36, "class", "as-employee-competence-edit-dialog__bonded-to-planning-unit");
				formBuilder.OpenComponent<AsCheckBox>(37);
				formBuilder.AddAttribute(38, "Id", IdProvider.GetId("bonded-to-planning-unit"));
				formBuilder.AddAttribute(39, "Label", DataStrings.EmployeeCompetences_BondedToPlanningUnit);
				formBuilder.AddAttribute(40, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeCompetence.BondedToPlanningUnit));
				formBuilder.AddAttribute(41, "Value", Model.EmployeeCompetence.BondedToPlanningUnit);
				formBuilder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.EmployeeCompetence.BondedToPlanningUnit = value));
				formBuilder.CloseComponent();
				formBuilder.CloseElement();

				formBuilder.CloseElement();
			}));
			contentBuilder.CloseComponent();

			contentBuilder.OpenComponent<DefaultWindowButtons>(44);
			// OK triggers ConfirmDialog and Cancel triggers CancelDialog.
			contentBuilder.AddAttribute(45, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
			contentBuilder.AddAttribute(46, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
			contentBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}
}
