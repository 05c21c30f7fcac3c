/*
 * Wraps a Telerik progress bar, passing class, maximum and value through. It replaces the bar's
 * label with the caller's Label text, which is shown only when Label is not blank.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace Zenrinia.Spa.Views.Bases.Controls {
    public class AsProgressBar : ComponentBase {
        /// <summary>
        /// Null, empty or whitespace-only labels hide the label entirely instead of rendering an
        /// empty one.
        /// </summary>
        private bool IsLabelVisible => !string.IsNullOrWhiteSpace(Label);

        /// <summary>
        /// MaxValue and Value both default to 0 when not supplied. AsPasswordStrengthChecker passes
        /// a MaxValue of 100 and a Value that rises in steps of 20.
        /// </summary>
        [Parameter]
        public double MaxValue { get; set; }

        [Parameter]
        public double Value { get; set; }

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikProgressBar>(0);
            __builder.AddAttribute(1, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(CssClass));
            __builder.AddAttribute(2, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(MaxValue));
            __builder.AddAttribute(3, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(Value));
            __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Telerik.Blazor.Components.ProgressBarLabel>(5);
                __builder2.AddAttribute(6, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsLabelVisible));
                // The template ignores the Telerik context and prints Label as text, so the bar
                // shows the caller's wording instead of Telerik's default label content.
                __builder2.AddAttribute(7, "Template", (Microsoft.AspNetCore.Components.RenderFragment<Telerik.Blazor.Components.ProgressBarLabelTemplateContext>)((context) => (__builder3) => {
                    __builder3.AddContent(8, Label);
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
        }
    }
}
