using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
	/// <summary>
	/// Simple dialog to enter a closing date.
	/// </summary>
	public class SimpleClosingDateEditDialog : ComponentBase
	{
		/// <summary>
		/// Model of the dialog.
		/// </summary>
		private SimpleClosingDateEditDialogModel Model { get; set; } = new SimpleClosingDateEditDialogModel();
		/// <summary>
		/// Callback for when closing the dialog.
		/// </summary>
		private Action<DialogClosedResult, SimpleClosingDateEditDialogModel> _closedCallback;

		/// <summary>
		/// Focus on the date field when showing the dialog.
		/// </summary>
		private bool _defaultFocusSet;

		[Inject]
		private IAppCommonsService AppCommons { get; set; }

		[Inject]
		private IdProviderService IdProvider { get; set; }

		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		/// <summary>
		/// Visibility of the dialog.
		/// </summary>
		private bool IsVisible { get; set; }

		/// <summary>
		/// Validator of the form.
		/// </summary>
		private AsFluentValidator Validator { get; set; }

		/// <summary>
		/// Title of the dialog.
		/// </summary>
		private string Title { get; set; }

		/// <summary>
		/// Introduction text shown above the fields.
		/// </summary>
		private string IntroText { get; set; }

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			// Focus on the date field the first time the dialog is shown.
			// Cannot do it in a standard way because it is not possible to know when the UIElement is rendered.
			if (!_defaultFocusSet)
			{
				// The flag is set before the JS call so later renders do not move focus back to
				// the date field. Show clears the flag, so focus happens once per showing.
				_defaultFocusSet = true;
				// The key must match the one BuildFormContent passes to the date picker. Both ids
				// are produced after the IdProvider reset in Show.
				CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("date"), true);
			}
		}

		private void ConfirmDialog()
		{
			// Validator is assigned by the reference capture in BuildFormContent, so it is set
			// once the form has rendered the buttons. If validation fails, the dialog stays open
			// and no callback runs.
			if (!Validator.Context.Validate())
			{
				return;
			}
			CloseAndNotify(DialogClosedResult.Saved);
		}

		private void CancelDialog()
		{
			// An untouched form closes straight away. Otherwise the dialog closes only if the user
			// confirms discarding the changes; if they decline, it stays open and the caller is
			// not notified.
			if (!Validator.Context.IsModified())
			{
				CloseAndNotify(DialogClosedResult.Cancel);
				return;
			}
			AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
			{
				CloseAndNotify(DialogClosedResult.Cancel);
			});
		}

		/// <summary>
		/// Close dialog and notify the caller of the closing state.
		/// </summary>
		/// <param name="result"></param>
		private void CloseAndNotify(DialogClosedResult result)
		{
			Hide();
			// The caller receives this Model instance. The next Show assigns a new one, so later
			// use of the dialog does not alter an instance the caller has kept.
			_closedCallback?.Invoke(result, Model);
		}

		/// <summary>
		/// Hide the dialog without notifying the caller.
		/// </summary>
		private void Hide()
		{
			IsVisible = false;
			StateHasChanged();
		}
		
		public void Show(string title = null, string introText = null, Action<DialogClosedResult, SimpleClosingDateEditDialogModel> closedCallback = null)
		{
			// Reset focus status.
			_defaultFocusSet = false;
			// The reset happens before the render, so the field id and the focus selector in
			// OnAfterRender come from the same fresh state.
			IdProvider.Reset();
			Title = title;
			IntroText = introText;
			// A new model on each showing keeps values from a previous showing from carrying over.
			Model = new SimpleClosingDateEditDialogModel();
			_closedCallback = closedCallback;
			IsVisible = true;
			StateHasChanged();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Nothing is rendered while the dialog is hidden, so the window, the form and the
			// validator are rebuilt, and Validator is captured again, on every Show.
			if (!IsVisible)
			{
				return;
			}
			builder.OpenComponent<AsWindowBase>(0);
			builder.AddAttribute(1, "Width", "400px");
			builder.AddAttribute(2, "IsModal", true);
			builder.AddAttribute(3, "CssClass", "as-simple-closing-date-edit-dialog");
			builder.AddAttribute(4, "IsVisible", IsVisible);
			builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
			{
				titleBuilder.AddContent(6, Title ?? AppStrings.ClosingDateEditDialog_Title);
			}));
			builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
			builder.CloseComponent();
		}

		/// <summary>
		/// Content of the dialog: the form and the buttons.
		/// </summary>
		private void BuildContent(RenderTreeBuilder builder)
		{
			builder.OpenComponent<AsEditForm>(8);
			builder.AddAttribute(9, "Model", Model);
			builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildFormContent);
			builder.CloseComponent();
			builder.OpenComponent<DefaultWindowButtons>(35);
			builder.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
			builder.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
			builder.CloseComponent();
		}

		/// <summary>
		/// Fields of the form.
		/// </summary>
		private void BuildFormContent(RenderTreeBuilder builder)
		{
			builder.OpenComponent<AsFluentValidator>(11);
			builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
			builder.CloseComponent();
			builder.OpenElement(14, "fieldset");
			builder.AddAttribute(15, "class", "as-simple-closing-date-edit-dialog__form grid-form");
			// Only null leaves out the intro block; an empty string still renders an empty div.
			if (IntroText != null)
			{
				builder.OpenElement(16, "div");
				builder.AddAttribute(17, "class", "as-simple-closing-date-edit-dialog__intro-text");
				builder.AddContent(18, IntroText);
				builder.CloseElement();
			}
			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "class", "as-simple-closing-date-edit-dialog__date");
			builder.OpenComponent<AsDatePicker<DateTime?>>(21);
			builder.AddAttribute(22, "Id", IdProvider.GetId("date"));
			builder.AddAttribute(23, "Label", AppStrings.SimpleClosingDateEditDialog_NewClosingDate);
			// The expression reads the Model property, so validation messages follow the instance
			// created in Show.
			builder.AddAttribute(24, "Validate", (Expression<Func<DateTime?>>)(() => Model.ClosingDate));
			builder.AddAttribute(25, "Value", Model.ClosingDate);
			builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ClosingDate = value));
			builder.CloseComponent();
			builder.CloseElement();
			builder.OpenElement(28, "div");
			builder.AddAttribute(29, "class", "as-simple-closing-date-edit-dialog__force-previous-date");
			builder.OpenComponent<AsCheckBox>(30);
			builder.AddAttribute(31, "Label", AppStrings.SimpleClosingDateEditDialog_ForcePreviousDate);
			builder.AddAttribute(32, "Value", Model.ForcePreviousDate);
			builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ForcePreviousDate = value));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
