/*
 * Renders a TelerikWindow only while IsVisible is true and hides that component's parameter
 * plumbing behind simpler parameters. Visibility is bound two-way through IsVisible and
 * IsVisibleChanged, and maximize state is bound through IsMaximized, mapped to Telerik's
 * WindowState by the private State property. The window's CSS class is built from fixed base names
 * plus the caller's CssClass. The optional Maximize and Close actions come from
 * GetActionsTemplate. Close runs OnClosing and then sets IsVisible to false, which notifies the
 * parent.
 */
#nullable enable
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Bases.Window;

public class AsWindowBase : ComponentBase
{
	private bool _isVisible;

	[Parameter] public string? Width { get; set; }

	[Parameter] public string? Height { get; set; }

	[Parameter] public bool Sizable { get; set; }

	[Parameter]
	public bool IsVisible
	{
		get => _isVisible;
		set
		{
			// When the parent passes back the value it already has, no callback is raised, so a
			// parent re-render does not echo IsVisibleChanged again.
			if (value == _isVisible) return;
			_isVisible = value;
			IsVisibleChanged.InvokeAsync(value);
		}
	}

	[Parameter] public EventCallback<bool> IsVisibleChanged { get; set; }

	[Parameter] public RenderFragment? Content { get; set; }

	[Parameter] public RenderFragment? Title { get; set; }

	[Parameter] public bool ShowMaximize { get; set; }

	[Parameter] public bool ShowClose { get; set; }

	[Parameter] public Action? OnClosing { get; set; }

	[Parameter] public bool IsModal { get; set; } = true;

	[Parameter] public string CssClass { get; set; } = string.Empty;

	[Parameter] public bool FlexContent { get; set; } = true;

	[Parameter] public bool IsMaximized { get; set; }

	/// <summary>
	/// Any state other than Maximized, such as Minimized, is stored as IsMaximized = false and read
	/// back as Default.
	/// </summary>
	private WindowState State
	{
		get => IsMaximized ? WindowState.Maximized : WindowState.Default;
		set
		{
			if (value == WindowState.Maximized)
			{
				IsMaximized = true;
			}
			else
			{
				IsMaximized = false;
			}
		}
	}

	private void HandleWindowActionCloseClick(MouseEventArgs args)
	{
		// OnClosing runs while the window is still visible, before the IsVisible setter raises
		// IsVisibleChanged.
		OnClosing?.Invoke();
		IsVisible = false;
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (IsVisible)
		{
			// With FlexContent true and CssClass "wide", the result is "as-window-base
			// as-window-flex-content wide". A blank CssClass adds nothing.
			string cssClass = "as-window-base";
			if (FlexContent) cssClass += " as-window-flex-content";

			if (!string.IsNullOrWhiteSpace(CssClass)) cssClass += " " + CssClass;

			builder.OpenComponent<TelerikWindow>(0);
			builder.AddAttribute(1, "Width", Width);
			builder.AddAttribute(2, "Height", Height);
			builder.AddAttribute(3, "Modal", IsModal);
			builder.AddAttribute(4, "Class", cssClass);
			builder.AddAttribute(5, "Resizable", Sizable);
			builder.AddAttribute(6, "WindowActions", GetActionsTemplate());
			builder.AddAttribute(7, "Visible", IsVisible);
			// When Telerik closes the window itself, the change goes through the IsVisible setter,
			// so the parent is told through IsVisibleChanged.
			builder.AddAttribute(8, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsVisible = value; }));
			builder.AddAttribute(9, "State", State);
			builder.AddAttribute(10, "StateChanged", EventCallback.Factory.Create<WindowState>(this, value => { State = value; }));
			builder.AddAttribute(11, "WindowTitle", (RenderFragment)(titleBuilder =>
			{
				titleBuilder.AddContent(12, Title);
			}));
			builder.AddAttribute(13, "WindowContent", (RenderFragment)(contentBuilder =>
			{
				contentBuilder.AddContent(14, Content);
			}));
			builder.CloseComponent();
		}
	}

	public RenderFragment? GetActionsTemplate()
	{
		// When neither flag is set, a null fragment is returned, so no action buttons are passed
		// to the window.
		if (ShowMaximize == false && ShowClose == false) return null;

		return builder =>
			{
				if (ShowMaximize)
				{
					builder.OpenComponent<WindowAction>(15);
					builder.AddAttribute(16, "Name", "Maximize");
					builder.CloseComponent();
				}

				if (ShowClose)
				{
					builder.OpenComponent<WindowAction>(17);
					builder.AddAttribute(18, "Name", "Close");
					builder.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleWindowActionCloseClick));
					builder.CloseComponent();
				}
			}
		;
	}
}
