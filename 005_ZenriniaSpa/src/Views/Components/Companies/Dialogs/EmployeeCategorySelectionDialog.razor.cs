/*
 * Shows a modal dialog where the user picks an employee category from a drop-down, and then
 * reports the choice and whether OK or Cancel was pressed. A parent calls Show, which stores the
 * title, the required flag and the callback, replaces the model with an empty one and makes the
 * component render. While the dialog is hidden, BuildRenderTree emits nothing. The drop-down
 * writes its selection back into the model, and CanSave decides whether OK is enabled. Confirming
 * validates the form first, and both close paths hide the dialog before passing the model to the
 * callback.
 */
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Dialog;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Companies.Dialogs;

/// <summary>
/// Comment: Componente que muestra un dialogo para seleccionar la categoría de un empleado, con un botón de aceptar y otro de cancelar.
/// </summary>
public class EmployeeCategorySelectionDialog : ComponentBase
{
	[Inject] private IdProviderService IdProvider { get; set; }

	/// <summary>
	/// Set by each Show call and invoked by CloseAndNotify when the dialog closes; if it is null,
	/// nobody is notified.
	/// </summary>
	private Action<DialogResult, EmployeeCategorySelectionDialogModel> _closeCallback;

	private string Title { get; set; }

	private bool IsVisible { get; set; }

	/// <summary>
	/// Only affects CanSave: for example, Show(selectionRequired: true) with IdEmployeeCategory
	/// still null disables OK until a category is picked.
	/// </summary>
	private bool _selectionRequired;

	/// <summary>
	/// Replaced by a new empty model on every Show, so a previous selection never carries into the
	/// next opening.
	/// </summary>
	private EmployeeCategorySelectionDialogModel Model { get; set; } = new();

	/// <summary>
	/// Filled by the component reference captured while the form renders; ConfirmDialog and
	/// CancelDialog read its Context, so they rely on the form having rendered.
	/// </summary>
	private AsFluentValidator Validator { get; set; }


	/// <summary>
	/// True when selection is optional, or when a category is chosen; with required true and
	/// IdEmployeeCategory 12 it is true, and with null it is false.
	/// </summary>
	private bool CanSave => !_selectionRequired || Model.IdEmployeeCategory.HasValue;

	/// <inheritdoc/>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!IsVisible)
		{
			return;
		}

		builder.OpenComponent<AsDialogBase>(0);
		builder.AddAttribute(1, "Width", "300px");
		builder.AddAttribute(2, "CssClass", "employee-category-selection-dialog");
		builder.AddAttribute(3, "IsVisible", IsVisible);
		builder.AddAttribute(4, "DialogTitle", (RenderFragment)(titleBuilder =>
		{
			// Falls back to the resource title when Show received no title.
			titleBuilder.AddContent(5, Title ?? MainStrings.EmployeeCategorySelectionDialog_Title);
		}));
		builder.AddAttribute(6, "DialogContent", (RenderFragment)(contentBuilder =>
		{
			contentBuilder.OpenComponent<AsEditForm>(7);
			contentBuilder.AddAttribute(8, "Model", Model);
			contentBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(formBuilder =>
			{
				formBuilder.OpenComponent<AsFluentValidator>(10);
				formBuilder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
				formBuilder.CloseComponent();

				formBuilder.OpenElement(12, "fieldset");
				formBuilder.AddAttribute(13, "class", "employee-category-selection-dialog__form grid-form");
				formBuilder.OpenElement(14, "div");
				formBuilder.AddAttribute(15, "class", "employee-category-selection-dialog__employee-category");
				formBuilder.OpenComponent<EmployeeCategoriesDropDownList>(16);
				formBuilder.AddAttribute(17, "Label", DataStrings.EmployeeCategory);
				formBuilder.AddAttribute(18, "Placeholder", MainStrings.EmployeeCategorySelectionDialog_WithoutCategory);
				// The expression ties validation messages to Model.IdEmployeeCategory.
				formBuilder.AddAttribute(19, "Validate", (Expression<Func<long?>>)(() => Model.IdEmployeeCategory));
				formBuilder.AddAttribute(20, "IdSelectedEmployeeCategory", Model.IdEmployeeCategory);
				// Created with this component as receiver, so the change re-renders the dialog and
				// CanSave is recomputed for the OK button.
				formBuilder.AddAttribute(21, "IdSelectedEmployeeCategoryChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdEmployeeCategory = value));
				formBuilder.CloseComponent();
				formBuilder.CloseElement();
				formBuilder.CloseElement();
			}));
			contentBuilder.CloseComponent();

			contentBuilder.OpenComponent<DefaultWindowButtons>(22);
			contentBuilder.AddAttribute(23, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
			contentBuilder.AddAttribute(24, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
			contentBuilder.AddAttribute(25, "OkButtonEnabled", CanSave);
			contentBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void ConfirmDialog()
	{
		// On failed validation the dialog stays open and the callback is not called.
		if (!Validator.Context.Validate())
		{
			return;
		}

		CloseAndNotify(DialogResult.Ok);
	}

	private void CancelDialog()
	{
		Validator.Context.IsModified();

		CloseAndNotify(DialogResult.Cancel);
	}

	private void CloseAndNotify(DialogResult result)
	{
		// The dialog is already marked invisible when the callback runs.
		Hide();

		_closeCallback?.Invoke(result, Model);
	}

	private void Hide()
	{
		IsVisible = false;

		StateHasChanged();
	}
	
	public void Show(string title = null, bool selectionRequired = false, Action<DialogResult, EmployeeCategorySelectionDialogModel> closeCallback = null)
	{
		Title = title;
		_selectionRequired = selectionRequired;

		IdProvider.Reset();

		Model = new();
		
		_closeCallback = closeCallback;

		IsVisible = true;

		// Needed because Show is called from outside this component's own event handling, so
		// Blazor would not re-render it otherwise.
		StateHasChanged();
	}
}

/// <summary>
/// Comment: Modelo del EmployeeCategorySelectionDialog con validación de datos.
/// </summary>
public class EmployeeCategorySelectionDialogModel
{
	/// <summary>
	/// Null is shown with the "without category" placeholder in the drop-down.
	/// </summary>
	public long? IdEmployeeCategory { get; set; }
}

/// <summary>
/// Comment: Validador de EmployeeCategorySelectionDialogModel.
/// </summary>
public class EmployeeCategorySelectionDialogModelValidator : AbstractValidator<EmployeeCategorySelectionDialogModel>
{
	public EmployeeCategorySelectionDialogModelValidator()
	{
	}
}
