/*
 * Renders a modal, non-resizable Telerik window whose title and body come from the DialogTitle and
 * DialogContent fragments, with size and extra CSS classes passed straight through. Nothing is
 * rendered while IsVisible is false, and the window's own close action is fed back into IsVisible.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Bases.Dialog;

public class AsDialogBase : ComponentBase
{
    [Inject]
    public ILogger<AsDialogBase> Logger { get; set; }

    [Parameter]
    public bool IsVisible { get; set; }

    [Parameter]
    public RenderFragment? DialogContent { get; set; }

    [Parameter]
    public RenderFragment? DialogTitle { get; set; }

    [Parameter]
    public string Width { get; set; } = string.Empty;

    [Parameter]
    public string Height { get; set; } = string.Empty;

    [Parameter]
    public string CssClass { get; set; } = string.Empty;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        // The base class is always present: for example CssClass "my-dlg" yields "as-dialog-base
        // my-dlg", while a blank CssClass adds nothing.
        var cssClass = "as-dialog-base";

        if (!string.IsNullOrWhiteSpace(CssClass))
        {
            cssClass += " " + CssClass;
        }

        builder.OpenComponent<TelerikWindow>(0);
        builder.AddAttribute(1, nameof(TelerikWindow.Height), Height);
        builder.AddAttribute(2, nameof(TelerikWindow.Width), Width);
        builder.AddAttribute(3, nameof(TelerikWindow.Modal), true);
        builder.AddAttribute(4, nameof(TelerikWindow.Class), cssClass);
        builder.AddAttribute(5, nameof(TelerikWindow.Resizable), false);
        builder.AddAttribute(6, nameof(TelerikWindow.Visible), IsVisible);
        // When the window reports a visibility change, the local flag is overwritten. The callback
        // is bound to this component, so the component re-renders, and the early return drops the
        // window once the value is false.
        builder.AddAttribute(7, nameof(TelerikWindow.VisibleChanged), EventCallback.Factory.Create<bool>(this, value => { IsVisible = value; }));
        builder.AddAttribute(8, nameof(TelerikWindow.WindowTitle), (RenderFragment) delegate (RenderTreeBuilder builder2) { builder2.AddContent(9, DialogTitle); });
        builder.AddAttribute(10, nameof(TelerikWindow.WindowContent), (RenderFragment) delegate (RenderTreeBuilder builder2) { builder2.AddContent(11, DialogContent); });
        builder.CloseComponent();
    }
}
