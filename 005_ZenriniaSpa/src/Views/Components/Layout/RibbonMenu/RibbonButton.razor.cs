/*
 * Renders one ribbon button as a div that holds a tooltip span, an icon image and a title, plus a
 * caret for menu buttons. It asks the cascaded RibbonController whether its Id is disabled, both
 * to add a disabled CSS class and to swallow clicks. Enabled clicks are reported back to that
 * controller by Id, and the controller forwards them to its ButtonClicked subscribers.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public class RibbonButton : ComponentBase
{
    [CascadingParameter] protected RibbonController RibbonController { get; set; }

    [Parameter] public string Id { get; set; } = string.Empty;

    [Parameter] public RibbonButtonSize ButtonSize { get; set; }

    [Parameter, EditorRequired] public string Icon { get; set; } = string.Empty;

    [Parameter] public RenderFragment ChildContent { get; set; }

    [Parameter] public string ToolTip { get; set; }

    [Parameter] public string IconHot { get; set; }

    [Parameter] public string IconDisabled { get; set; }

    [Parameter] public bool IsMenuButton { get; set; }
    
    /// <summary>
    /// Clicks on a disabled button are dropped here, because the div itself always stays clickable.
    /// </summary>
    private void HandleButtonClicked()
    {
        if (IsDisabled())
            return;
        
        RibbonController?.RaiseButtonClickedEvent(Id);
    }

    /// <summary>
    /// Without a cascaded controller the button counts as enabled, and its clicks then go nowhere.
    /// </summary>
    private bool IsDisabled() => RibbonController?.IsButtonDisabled(Id) ?? false;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        var buttonClass = $"as-ribbon__button";
        // Any size other than Large gets the small class.
        buttonClass += ButtonSize == RibbonButtonSize.Large ? " as-ribbon__button-large" : " as-ribbon__button-small";
        if (IsDisabled())
            buttonClass += " as-ribbon--disabled";

        var iconClass = $"as-ribbon__icon as-ribbon--normal";
        // These state classes are added whenever the alternative image is missing, not only while
        // hovered or disabled. With no IconHot the normal image carries the hot class. With no
        // IconDisabled it carries both disabled classes.
        if (IconHot == null) iconClass += " as-ribbon--hot";
        if (IconDisabled == null) iconClass += " as-ribbon--disabled as-ribbon--implicit-disabled";

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", buttonClass);
        __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonClicked));
        // The element id is the prefix plus Id, so Id "print" gives "as-ribbon__button-print".
        __builder.AddAttribute(3, "id","as-ribbon__button-" + Id);
        __builder.OpenElement(4, "span");
        __builder.AddAttribute(5, "class", "as-ribbon__button-help");
        __builder.AddContent(6, ToolTip);
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\r\n\r\n    ");
        __builder.OpenElement(8, "img");
        __builder.AddAttribute(9, "class", iconClass);
        __builder.AddAttribute(10, "src", Icon);
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\r\n    \r\n\r\n    ");
        __builder.OpenElement(12, "span");
        __builder.AddAttribute(13, "class", "as-ribbon__button-title");
        __builder.AddContent(14, ChildContent);
        __builder.CloseElement();
        // The caret appears only for menu buttons. Its sequence numbers follow the title's, so the
        // rest of the tree keeps stable positions when the caret comes and goes.
        if(IsMenuButton)
        {
            __builder.OpenElement(15, "i");
            __builder.AddAttribute(16, "class", "fas fa-caret-down");
            __builder.CloseElement();
        }
        
        __builder.CloseElement();
    }
}
