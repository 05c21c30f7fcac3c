/*
 * Renders the body panel of one ribbon tab. The panel is always present in the markup but is
 * hidden by a CSS class unless the cascaded controller reports its TabId as selected.
 */
using Microsoft.AspNetCore.Components;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public class RibbonTabBody : ComponentBase
{
    [Parameter] public string TabId { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }


    [CascadingParameter] public RibbonController RibbonController { get; set; }

    public bool IsVisible()
    {
        // Without a controller or TabId, the body counts as not selected and is hidden.
        if(RibbonController == null || TabId == null)
            return false;

        return RibbonController.IsTabSelected(TabId);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // TabId "home" gives id "home-tab" and the classes "as-ribbon__tab home-tab".
        var idAttribute = $"{TabId}-tab";
        var classAttribute = $"as-ribbon__tab {TabId}-tab";
        if (!IsVisible())
            classAttribute += " as-hidden";
        
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", classAttribute);
        __builder.AddAttribute(2, "id", idAttribute);
        __builder.AddContent(3, ChildContent);
        __builder.CloseElement();
    }
}
