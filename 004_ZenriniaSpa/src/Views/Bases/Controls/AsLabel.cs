using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    /// <summary>
    /// Provides a simple label.
    /// <para>
    /// Models: 
    ///     <list type="bullet">
    ///         <item>
    ///             <description>string</description>
    ///         </item>
    ///     </list>
    /// </para>
    /// </summary>
    public class AsLabel : ComponentBase
    {
        /// <summary>
        /// The form ID.
        /// Will be the value of 'for'' attribute of HTML &lt;label&gt; tag.
        /// </summary>
        [Parameter]
        public string For { get; set; } = string.Empty;

        /// <summary>
        /// The caption of the label.
        /// </summary>
        [Parameter]
        public string Label { get; set; } = string.Empty;

        /// <summary>
        /// The CSS class of the label.
        /// </summary>
        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A blank caption renders nothing at all, so every control can include an AsLabel
            // whether or not it has a caption.
            if (!string.IsNullOrWhiteSpace(Label))
            {
                var attributes = new Dictionary<string, object>();
                // for and class are added only when non-blank, so no empty attributes are written
                // to the label tag.
                if (!string.IsNullOrWhiteSpace(For))
                {
                    attributes.Add("for", For);
                }
                if (!string.IsNullOrWhiteSpace(CssClass))
                {
                    attributes.Add("class", CssClass);
                }
                __builder.OpenElement(0, "label");
                __builder.AddMultipleAttributes(1, attributes);
                __builder.AddContent(2, Label);
                __builder.CloseElement();
            }
        }
    }
}
