/*
 * Renders a single Close button, labelled from the app's resource strings, in the right-hand part
 * of the standard window button bar. Pressing it raises the parent's OnClick.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class CloseWindowButton : ComponentBase
    {
        [Parameter]
        public EventCallback OnClick { get; set; }

        /// <summary>
        /// Awaits the parent's callback so its async work and any exception flow back through
        /// Blazor's event handling.
        /// </summary>
        private async Task CloseButtonClicked()
        {
            await OnClick.InvokeAsync();  
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment content = inner => inner.AddContent(8, AppStrings.Commons_Close);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "window__buttons");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "window__buttons-right");
            builder.OpenComponent<TelerikButton>(4);
            // ButtonType.Button keeps it from acting as a submit button inside a form.
            builder.AddAttribute(5, "ButtonType", ButtonType.Button);
            builder.AddAttribute(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseButtonClicked));
            builder.AddAttribute(7, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
