using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    ///     Badge control.
    /// </summary>
    public class AsBadge : ComponentBase
    {
        /// <summary>
        ///     Content of the badge.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        ///     Badge type.
        /// </summary>
        [Parameter]
        public AsBadgeType BadgeType { get; set; }

        /// <summary>
        ///     Title to be shown when passing the mouse over the badge.
        /// </summary>
        [Parameter]
        public string? Title { get; set; }

        /// <summary>
        ///     Shows an icon related to the badge.
        /// </summary>
        [Parameter]
        public bool ShowIcon { get; set; }

        /// <summary>
        ///     Custom CSS class to be applied.
        /// </summary>
        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        /// <summary>
        ///     Visibility of the component.
        /// </summary>
        [Parameter]
        public bool IsVisible { get; set; } = true;

        /// <summary>
        ///     Represents the icon CSS class depending of the selected badge type.
        /// </summary>
        private string IconClass =>
            BadgeType switch {
                AsBadgeType.Info    => "fas fa-info-circle",
                AsBadgeType.Success => "fas fa-check-circle",
                AsBadgeType.Warning => "fas fa-exclamation-triangle",
                AsBadgeType.Danger  => "fas fa-exclamation-circle",
                _                   => "fas fa-info-circle"
            };

        /// <summary>
        ///     Rendered CSS class
        /// </summary>
        private string RenderedCssClass
        {
            get
            {
                // Example: Warning with CssClass "compact" gives "as-badge as-badge-warning
                // compact".
                var cssClass = "as-badge as-badge-" + GetClassSpecifierForBadgeType();
                if (!string.IsNullOrWhiteSpace(CssClass))
                {
                    cssClass += " " + CssClass;
                }

                // Trim has no effect here because the type part is never empty and the custom
                // class is added only when not blank.
                return cssClass.Trim();
            }
        }

        /// <summary>
        ///     Gets the dictionary for HTML to build the element attributes.
        /// </summary>
        private Dictionary<string, object> ElementAttributes
        {
            get
            {
                var dict = new Dictionary<string, object>()
                           {
                               {"class", RenderedCssClass}
                           };

                // The title attribute is left out when blank, so no empty tooltip is rendered.
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    dict.Add("title", Title);
                }

                return dict;
            }
        }

        /// <summary>
        ///     Gets the appropriate class for the selected badge type.
        /// </summary>
        /// <returns></returns>
        private string GetClassSpecifierForBadgeType()
        {
            // Unknown values fall back to "info", like the icon in IconClass; keep both switches
            // covering the same types.
            return BadgeType switch {
                       AsBadgeType.Info    => "info",
                       AsBadgeType.Success => "success",
                       AsBadgeType.Warning => "warning",
                       AsBadgeType.Danger  => "danger",
                       _                   => "info"
                   };
        }

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered when hidden, not even the outer div.
            if (!IsVisible)
            {
                return;
            }

            builder.OpenElement(0, "div");

            // Class and title go on the outer div; since it is built per render, changed
            // parameters apply on each render.
            builder.AddMultipleAttributes(1, ElementAttributes);

            builder.OpenElement(2, "div");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();

            // The icon follows the content, so it appears after the text in document order.
            if (ShowIcon)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "as-badge-icon");
                builder.OpenElement(6, "i");

                builder.AddAttribute(7, "class", IconClass);
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
