/*
 * Renders the clickable header for one ribbon tab, but only while the cascaded controller lists
 * its TabId as visible; a hidden header produces no markup at all. A click either selects the tab
 * through the controller or, for title-only tabs, is reported as a button click. Selected and
 * title-only states are shown through extra CSS classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.RibbonMenu;

public class RibbonTabHeader : ComponentBase
{
    [Parameter] public string TabId { get; set; }
    [Parameter] public string Title { get; set; }
    /// <summary>
    /// Title-only tabs render as headers but never change the selection; a click on one is
    /// reported like a button click with the tab id (the "zenrinia" tab opens the header's menu).
    /// </summary>
    [Parameter] public bool IsTitleOnlyTab { get; set; }

    [CascadingParameter] protected RibbonController Controller { get; set; }
    
    private void HandleTabHeaderClick()
    {
        if (IsTitleOnlyTab)
        {
            Controller?.RaiseButtonClickedEvent(TabId);
            return;
        }
        
        // Selecting raises RibbonStateChanged, so the owning ribbon renders again and the header
        // and body of the new tab pick up the selected state.
        Controller?.SelectTab(TabId);
    }

    /// <summary>
    /// A missing controller or TabId counts as unselected.
    /// </summary>
    private bool IsSelected()
    {
        if(Controller == null || TabId == null)
            return false;
        
        return Controller.IsTabSelected(TabId);
    }

    /// <summary>
    /// A missing controller or TabId counts as invisible, so such a header renders nothing.
    /// </summary>
    private bool IsVisible()
    {
        if(Controller == null || TabId == null)
            return false;
        
        return Controller.IsTabVisible(TabId);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // TabId itself is added as a class, so "home" gives "as-ribbon__tab-header home", followed
        // by " as-ribbon--sel" when selected.
        var cssClasses = "as-ribbon__tab-header " + TabId;
        if(IsTitleOnlyTab)
            cssClasses += " as-ribbon__file";
        if(IsSelected())
            cssClasses += " as-ribbon--sel";

        if (IsVisible())
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "id","as-ribbon__tab-header-" + TabId);
            __builder.AddAttribute(2, "class", cssClasses);
            __builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleTabHeaderClick));
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", "as-ribbon__title");
            __builder.AddContent(6, Title);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
