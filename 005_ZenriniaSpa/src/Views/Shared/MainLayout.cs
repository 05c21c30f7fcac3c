/*
 * Renders the standard page frame. An app-container div holds a header with MainHeaderComponent,
 * the page body in a main element, and a footer with MainFooterComponent. Toaster and Spinner
 * follow outside that div, and everything sits inside TelerikRootComponent, giving pages the same
 * toast and spinner components as EmptyLayout.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Components.Application;
using Zenrinia.Spa.Views.Components.Layout.MainFooter;
using Zenrinia.Spa.Views.Components.Layout.MainHeader;

namespace Zenrinia.Spa.Views.Shared;

public class MainLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikRootComponent>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(2, "div");
            content.AddAttribute(3, "class", "app-container");

            content.OpenElement(4, "header");
            content.AddAttribute(5, "class", "app-header");
            content.OpenComponent<MainHeaderComponent>(6);
            content.CloseComponent();
            content.CloseElement();

            // Whitespace text between elements takes its own sequence number like any other frame.
            content.AddMarkupContent(7, "\r\n        ");

            content.OpenElement(8, "main");
            content.AddAttribute(9, "class", "app-content");
            // Body is the routed page's content, placed between header and footer.
            content.AddContent(10, Body);
            content.CloseElement();

            content.AddMarkupContent(11, "\r\n        ");

            content.OpenElement(12, "footer");
            content.AddAttribute(13, "class", "app-footer");
            content.OpenComponent<MainFooterComponent>(14);
            content.CloseComponent();
            content.CloseElement();

            // Closes app-container, so Toaster and Spinner render as its siblings rather than
            // inside the header, content and footer container.
            content.CloseElement();

            content.AddMarkupContent(15, "\r\n    ");
            content.OpenComponent<Toaster>(16);
            content.CloseComponent();

            content.AddMarkupContent(17, "\r\n    ");
            content.OpenComponent<Spinner>(18);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
