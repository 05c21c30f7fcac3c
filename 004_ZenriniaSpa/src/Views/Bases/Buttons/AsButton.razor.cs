/*
 * Wraps a Telerik button behind the app's own parameters. BuildRenderTree copies each parameter
 * onto a TelerikButton. On the way it turns ButtonType into a theme colour string and ButtonSize
 * into a size code, and it adds an icon-only CSS class when there is an icon but no child content.
 * Clicks go straight through to the parent's OnClick callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class AsButton : ComponentBase
    {
        [Parameter]
        public string Id { get; set; } = string.Empty;
        [Parameter]
        public string CssClass { get; set; } = string.Empty;
        [Parameter]
        public string Icon { get; set; } = string.Empty;
        [Parameter]
        public string IconClass { get; set; } = string.Empty;
        [Parameter]
        public bool IsEnabled { get; set; } = true;
        [Parameter]
        public string ImageUrl { get; set; } = null!;
        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter]
        public AsControlSize ButtonSize { get; set; } = AsControlSize.Medium;
        [Parameter]
        public AsButtonType ButtonType { get; set; }
        [Parameter]
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Maps ButtonType to the theme string Telerik expects. Primary gives "primary", while
        /// Default and any other value fall back to "base".
        /// </summary>
        public string ThemeColor
        {
            get
            {
                return ButtonType switch
                {
                    AsButtonType.Default => "base",
                    AsButtonType.Primary => "primary",
                    _ => "base",
                };
            }
        }

        /// <summary>
        /// Turns ButtonSize into Telerik's short size codes; for example, Large gives "lg". Unknown
        /// values become "md", the same as the Medium default.
        /// </summary>
        string TelerikSize
        {
            get
            {
                return ButtonSize switch
                {
                    AsControlSize.Small => "sm",
                    AsControlSize.Medium => "md",
                    AsControlSize.Large => "lg",
                    _ => "md"
                };
            }
        }
        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Works on a local copy so the CssClass parameter itself is not changed. With CssClass
            // "x", IconClass set and no ChildContent, the rendered class is "x as-icon-button".
            string cssClass = CssClass;
            if (ChildContent == null && !string.IsNullOrWhiteSpace(IconClass))
            {
                cssClass += " as-icon-button";
            }

            RenderFragment content = inner => inner.AddContent(12, ChildContent);

            // Sequence numbers are fixed constants so Blazor's diff can match each attribute
            // across renders.
            builder.OpenComponent<TelerikButton>(0);
            builder.AddAttribute(1, "Id", Id);
            builder.AddAttribute(2, "Class", cssClass);
            builder.AddAttribute(3, "Enabled", IsEnabled);
            builder.AddAttribute(4, "IconClass", IconClass);
            builder.AddAttribute(5, "Icon", Icon);
            builder.AddAttribute(6, "ImageUrl", ImageUrl);
            builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
            builder.AddAttribute(8, "Size", TelerikSize);
            builder.AddAttribute(9, "Title", Title);
            builder.AddAttribute(10, "ThemeColor", ThemeColor);
            builder.AddAttribute(11, "ChildContent", content);
            builder.CloseComponent();
        }
    }
}
