using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Dialog;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
	/// <summary>
	/// Simple dialog to edit a quantity of time.
	/// </summary>
	public class TimeQuantityDialog : ComponentBase
	{
		/// <summary>
		/// Model of the dialog.
		/// </summary>
		private TimeQuantityDialogModel Model { get; set; } = new TimeQuantityDialogModel();
		/// <summary>
		/// Callback for when closing the dialog.
		/// </summary>
		private Func<DialogResult, TimeSpan, Task> _closeCallback;

		/// <summary>
		/// Focus on the hours field when showing the dialog.
		/// </summary>
		private bool _defaultFocusSet;

		[Inject]
		private IdProviderService IdProvider { get; set; }

		[Inject]
		private ICommonsJsInterop CommonsJs { get; set; }

		/// <summary>
		/// Title of the dialog.
		/// </summary>
		private string Title { get; set; }

		/// <summary>
		/// Visibility of the dialog.
		/// </summary>
		private bool IsVisible { get; set; }

		/// <summary>
		/// Validator of the form.
		/// </summary>
		private AsFluentValidator Validator { get; set; }

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			// Focus on the hours field the first time the dialog is shown.
			// Cannot do it in a standard way because it is not possible to know when the UIElement is rendered.
			if (!_defaultFocusSet)
			{
				// The flag is set before the JS call so later renders do not move focus back. Show
				// clears the flag, so focus happens once per showing.
				_defaultFocusSet = true;
				// The key must match the one BuildFormContent passes to the hours input.
				CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("hours"), true);
			}
		}

		private void ConfirmDialog()
		{
			// If validation fails, the dialog stays open and the callback is not called.
			if (Validator.Context.Validate())
			{
				CloseAndNotifyAsync(DialogResult.Ok);
			}
		}

		private void CancelDialog()
		{
			bool modified = Validator.Context.IsModified();
			// Cancel closes without asking and still passes the current value to the callback, so
			// callers must check the result before using that value.
			CloseAndNotifyAsync(DialogResult.Cancel);
		}

		/// <summary>
		/// Close dialog and notify the caller of the closing state.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		private async Task CloseAndNotifyAsync(DialogResult result)
		{
			// The dialog is hidden before the callback is awaited, so it disappears even while the
			// callback is still pending.
			Hide();
			if (_closeCallback != null)
			{
				await _closeCallback(result, Model.GetTimeSpanValue());
			}
		}

		/// <summary>
		/// Hide the dialog without notifying the caller.
		/// </summary>
		private void Hide()
		{
			IsVisible = false;
			StateHasChanged();
		}

		public void Show(string title = null, TimeSpan? startingValue = null, Func<DialogResult, TimeSpan, Task> closeCallback = null)
		{
			Title = title;
			// Reset focus status.
			_defaultFocusSet = false;
			// The reset happens before the render, so the input id and the focus selector come
			// from the same fresh state.
			IdProvider.Reset();
			// The cast truncates toward zero. Example: 1 h 30 min 30 s is 90.5 total minutes and
			// becomes 90. A null starting value becomes 0.
			Model = new TimeQuantityDialogModel
			{
				Minutes = (int)(startingValue?.TotalMinutes ?? 0)
			};
			_closeCallback = closeCallback;
			IsVisible = true;
			StateHasChanged();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!IsVisible)
			{
				return;
			}
			builder.OpenComponent<AsDialogBase>(0);
			builder.AddAttribute(1, "Width", "250px");
			builder.AddAttribute(2, "CssClass", "time-quantity-dialog");
			builder.AddAttribute(3, "IsVisible", IsVisible);
			builder.AddAttribute(4, "DialogTitle", (RenderFragment)(titleBuilder =>
			{
				titleBuilder.AddContent(5, Title ?? AppStrings.TimeQuantityEditDialog_Title);
			}));
			builder.AddAttribute(6, "DialogContent", (RenderFragment)BuildContent);
			builder.CloseComponent();
		}

		/// <summary>
		/// Content of the dialog: the form and the buttons.
		/// </summary>
		private void BuildContent(RenderTreeBuilder builder)
		{
			builder.OpenComponent<AsEditForm>(7);
			builder.AddAttribute(8, "Model", Model);
			builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
			builder.CloseComponent();
			builder.OpenComponent<DefaultWindowButtons>(24);
			builder.AddAttribute(25, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
			builder.AddAttribute(26, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
			builder.CloseComponent();
		}

		/// <summary>
		/// Fields of the form.
		/// </summary>
		private void BuildFormContent(RenderTreeBuilder builder)
		{
			builder.OpenComponent<AsFluentValidator>(10);
			builder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
			builder.CloseComponent();
			builder.OpenElement(13, "fieldset");
			builder.AddAttribute(14, "class", "time-quantity-dialog__form grid-form");
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "time-quantity-dialog__hours");
			builder.OpenComponent<AsDayTimeInput>(17);
			builder.AddAttribute(18, "Id", IdProvider.GetId("hours"));
			builder.AddAttribute(19, "Label", AppStrings.Commons_Time);
			// Validation messages are bound to Model.Minutes, which is the integer the input
			// edits.
			builder.AddAttribute(20, "Validate", (Expression<Func<int>>)(() => Model.Minutes));
			builder.AddAttribute(21, "Minutes", Model.Minutes);
			builder.AddAttribute(22, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.Minutes = value));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
