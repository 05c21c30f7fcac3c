/*
 * Wraps a ribbon. It creates a RibbonController from DefaultTabId and cascades it to everything in
 * TabHeaders and TabBody, which render into a header strip and the area below it. Controller state
 * changes make this component render again. Button ids clicked anywhere in the ribbon are passed
 * on to the ButtonClicked parameter.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public sealed class RibbonMenuComponent : ComponentBase, IDisposable
{
    [Parameter] public string DefaultTabId { get; set; } = string.Empty;
    [Parameter] public RenderFragment TabHeaders { get; set; }
    [Parameter] public RenderFragment TabBody { get; set; }
    [Parameter] public Action<string> ButtonClicked { get; set; }

    /// <summary>
    /// Stays null until OnInitialized runs; being public, it can be driven from outside through a
    /// component reference.
    /// </summary>
    public RibbonController Controller { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        // DefaultTabId is read only here, so changing the parameter later does not reselect a tab.
        Controller = new RibbonController(DefaultTabId);
        Controller.RibbonStateChanged += Controller_RibbonStateChanged;
        Controller.ButtonClicked += Controller_ButtonClicked;
    }

    /// <summary>
    /// Calls StateHasChanged so this component renders again and the header and body fragments
    /// render against the new controller state.
    /// </summary>
    private void Controller_RibbonStateChanged(object sender, EventArgs e) => StateHasChanged();
    private void Controller_ButtonClicked(object sender, string e) => ButtonClicked?.Invoke(e);

    public void Dispose()
    {
        if (Controller != null)
            Controller.RibbonStateChanged -= Controller_RibbonStateChanged;
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CascadingValue<RibbonController>>(0);
        __builder.AddAttribute(1, "Value", Controller);
        // Everything inside this content, including the caller's fragments, can receive the
        // controller as a cascading parameter of type RibbonController.
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "div");
            content.AddAttribute(4, "class", "as-ribbon");
            content.OpenElement(5, "div");
            content.AddAttribute(6, "class", "as-ribbon__tab-header-container");
            content.OpenElement(7, "div");
            content.AddAttribute(8, "class", "as-ribbon__tab-header-strip");
            content.AddContent(9, TabHeaders);
            content.CloseElement();
            content.AddMarkupContent(10, "\r\n            ");
            content.OpenElement(11, "div");
            content.AddAttribute(12, "class", "as-ribbon__tab-header-right-buttons");
            content.OpenElement(13, "button");
            // A string onclick value becomes a plain HTML attribute, so the browser runs this
            // JavaScript call directly instead of a .NET handler.
            content.AddAttribute(14, "onclick", "zenrinia.commons.toggleFullScreen()");
            content.AddAttribute(15, "title", AppStrings.Commons_FullScreenToggle);
            content.AddMarkupContent(16, "<i class=\"fas fa-expand-alt\"></i>");
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();
            content.AddMarkupContent(17, "\r\n\r\n        ");
            content.AddContent(18, TabBody);
            content.CloseElement();
        }));
        __builder.CloseComponent();
    }
}
