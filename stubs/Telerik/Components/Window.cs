// Stand-in for TelerikWindow and WindowAction of Telerik UI for Blazor: a dialog box shown while Visible, centred in
// the page over a grey layer when Modal, with a title bar holding its actions (Close hides it, Maximize toggles the
// state).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

public class TelerikWindow : ComponentBase
{
    private static int _openedCount;

    [Parameter] public bool Visible { get; set; }
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    [Parameter] public WindowState State { get; set; } = WindowState.Default;
    [Parameter] public EventCallback<WindowState> StateChanged { get; set; }
    [Parameter] public bool Modal { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Class { get; set; }
    /// <summary>Accepted and ignored: the box keeps the size it is given.</summary>
    [Parameter] public bool Resizable { get; set; }
    [Parameter] public RenderFragment? WindowTitle { get; set; }
    [Parameter] public RenderFragment? WindowContent { get; set; }
    [Parameter] public RenderFragment? WindowActions { get; set; }

    private int _zIndex;
    private bool _shown;

    protected override void OnParametersSet()
    {
        // Each window that opens goes above the ones already open.
        if (Visible && !_shown) _zIndex = 1000 + 2 * Interlocked.Increment(ref _openedCount);
        _shown = Visible;
    }

    internal async Task CloseAsync()
    {
        Visible = false;
        _shown = false;
        await VisibleChanged.InvokeAsync(false);
        StateHasChanged();
    }

    internal async Task SetStateAsync(WindowState state)
    {
        State = state;
        await StateChanged.InvokeAsync(state);
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!Visible) return;
        var maximized = State == WindowState.Maximized;
        if (Modal)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-overlay");
            builder.AddAttribute(2, "style", $"position:fixed;inset:0;background:rgba(0,0,0,.4);z-index:{_zIndex};");
            builder.CloseElement();
        }
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "k-window-wrapper");
        // The box is always centred in the viewport and cannot be moved. Telerik's window can be
        // dragged by its title bar and placed with its Top and Left parameters, and this stub has
        // neither.
        builder.AddAttribute(5, "style", $"position:fixed;inset:0;display:flex;align-items:center;justify-content:center;pointer-events:none;z-index:{_zIndex + 1};");
        builder.OpenElement(6, "div");
        builder.AddAttribute(8, "class", $"k-window {Class}".Trim());
        builder.AddAttribute(9, "role", "dialog");
        builder.AddAttribute(10, "style", maximized
            ? "pointer-events:auto;position:relative;display:flex;flex-direction:column;width:100%;height:100%;background:#fff;"
            : $"pointer-events:auto;position:relative;display:flex;flex-direction:column;max-width:100%;max-height:100%;background:#fff;box-shadow:0 4px 16px rgba(0,0,0,.3);{(string.IsNullOrEmpty(Width) ? "" : "width:" + Width + ";")}{(string.IsNullOrEmpty(Height) ? "" : "height:" + Height + ";")}");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "k-window-titlebar");
        builder.AddAttribute(13, "style", "display:flex;align-items:center;justify-content:space-between;");
        builder.OpenElement(14, "span");
        builder.AddAttribute(15, "class", "k-window-title");
        builder.AddContent(16, WindowTitle);
        builder.CloseElement();
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "k-window-actions");
        builder.OpenComponent<CascadingValue<TelerikWindow>>(19);
        builder.AddAttribute(20, "Value", this);
        builder.AddAttribute(21, "IsFixed", true);
        builder.AddAttribute(22, "ChildContent", WindowActions);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        if (State != WindowState.Minimized)
        {
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "k-window-content");
            builder.AddAttribute(25, "style", "flex:1;overflow:auto;");
            builder.AddContent(26, WindowContent);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// A title bar button of the enclosing window: Close, Maximize or Minimize. With an OnClick handler the handler runs
/// instead of the built-in action.
/// </summary>
public class WindowAction : ComponentBase
{
    [CascadingParameter] private TelerikWindow? Window { get; set; }
    [Parameter] public string Name { get; set; } = string.Empty;
    [Parameter] public string? Title { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }

    private async Task ClickAsync(MouseEventArgs e)
    {
        if (OnClick.HasDelegate)
        {
            await OnClick.InvokeAsync(e);
            return;
        }
        if (Window == null) return;
        switch (Name)
        {
            case "Close":
                await Window.CloseAsync();
                break;
            case "Maximize":
                await Window.SetStateAsync(Window.State == WindowState.Maximized ? WindowState.Default : WindowState.Maximized);
                break;
            case "Minimize":
                await Window.SetStateAsync(Window.State == WindowState.Minimized ? WindowState.Default : WindowState.Minimized);
                break;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var symbol = Name switch
        {
            "Close" => "\u2715",
            "Maximize" => Window?.State == WindowState.Maximized ? "\u2750" : "\u25a1",
            "Minimize" => "\u2013",
            _ => Name
        };
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", $"k-button k-window-action k-window-action-{Name.ToLowerInvariant()}");
        builder.AddAttribute(3, "title", Title ?? Name);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAsync));
        builder.AddContent(5, symbol);
        builder.CloseElement();
    }
}
