/*
 * Renders a window footer for editing forms. Two primary buttons sit on the left, Save and
 * Save-and-compute, and a Cancel button sits on the right. Each button calls its own private
 * handler, which awaits the matching parent callback; an unset EventCallback does nothing when
 * invoked. Parameters can override the two left labels, while the Cancel label always comes from
 * the resource strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class SaveComputeWindowButtons : ComponentBase
    {
        [Parameter]
        public string SaveButtonLabel { get; set; } = AppStrings.Commons_Save;
        [Parameter]
        public string SaveAndComputeButtonLabel { get; set; } = AppStrings.Commons_SaveAndCompute!;
        [Parameter]
        public EventCallback OnClickSave { get; set; }
        [Parameter]
        public EventCallback OnClickSaveAndCompute { get; set; }
        [Parameter]
        public EventCallback OnClickCancel { get; set; }

        /// <summary>
        /// Awaiting here lets the parent's async save finish within Blazor's event handling, after
        /// which this component re-renders.
        /// </summary>
        private async Task SaveButtonClicked()
        {
            await OnClickSave.InvokeAsync();
        }

        private async Task SaveAndComputeButtonClicked()
        {
            await OnClickSaveAndCompute.InvokeAsync();
        }

        private async Task CancelButtonClicked()
        {
            await OnClickCancel.InvokeAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The fragments read the label properties when they run, which is when each
            // TelerikButton renders its content, so they show the current parameter values.
            RenderFragment saveContent = inner => inner.AddContent(9, SaveButtonLabel);
            RenderFragment saveAndComputeContent = inner => inner.AddContent(16, SaveAndComputeButtonLabel);
            RenderFragment cancelContent = inner => inner.AddContent(24, AppStrings.Commons_Cancel);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "window__buttons");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "window__buttons-left");

            // Both left buttons use the primary theme and ButtonType.Button, so neither submits a
            // surrounding form.
            builder.OpenComponent<TelerikButton>(4);
            builder.AddAttribute(5, "ThemeColor", "primary");
            builder.AddAttribute(6, "ButtonType", ButtonType.Button);
            builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveButtonClicked));
            builder.AddAttribute(8, "ChildContent", saveContent);
            builder.CloseComponent();

            // Whitespace text node that separates the two left buttons, as markup spacing would.
            builder.AddMarkupContent(10, "\r\n\r\n        ");

            builder.OpenComponent<TelerikButton>(11);
            builder.AddAttribute(12, "ThemeColor", "primary");
            builder.AddAttribute(13, "ButtonType", ButtonType.Button);
            builder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndComputeButtonClicked));
            builder.AddAttribute(15, "ChildContent", saveAndComputeContent);
            builder.CloseComponent();

            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n\r\n    ");

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "window__buttons-right");

            // The right area holds only Cancel, styled with the default theme.
            builder.OpenComponent<TelerikButton>(20);
            builder.AddAttribute(21, "ButtonType", ButtonType.Button);
            builder.AddAttribute(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelButtonClicked));
            builder.AddAttribute(23, "ChildContent", cancelContent);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
