/*
 * Renders the standard footer of a dialog window. A left area holds caller-supplied content, and a
 * right area holds an optional primary OK button and a Cancel button that is always present. Each
 * click goes to the matching parent callback, OnClickOk or OnClickCancel. The Cancel label changes
 * with whether OK is shown, so a window with only one button reads Close.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class DefaultWindowButtons : ComponentBase
    {
        [Parameter]
        public string OkLabel { get; set; } = AppStrings.Commons_OK;
        [Parameter]
        public bool OkButtonEnabled { get; set; } = true;
        [Parameter]
        public bool OkButtonVisible { get; set; } = true;
        [Parameter]
        public string CancelLabel { get; set; } = string.Empty;
        [Parameter]
        public string OkIcon { get; set; } = string.Empty;
        [Parameter]
        public string CancelIcon { get; set; } = string.Empty;
        [Parameter]
        public string OkCssIcon { get; set; } = string.Empty;
        [Parameter]
        public string CancelCssIcon { get; set; } = string.Empty;
        [Parameter]
        public EventCallback OnClickOk { get; set; }
        [Parameter]
        public EventCallback OnClickCancel { get; set; }
        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        /// <summary>
        /// Picks the cancel label in priority order. A non-blank CancelLabel wins; otherwise the
        /// label is the resource Close text when OkButtonVisible is false, and the Cancel text when
        /// it is true. A CancelLabel of "   " counts as blank.
        /// </summary>
        string CancelLabelComputed
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CancelLabel))
                {
                    return CancelLabel;
                }

                if (OkButtonVisible == false)
                {
                    return AppStrings.Commons_Close;
                }

                return AppStrings.Commons_Cancel;
            }
        }

        private Task OkButtonClicked()
        {
            return OnClickOk.InvokeAsync();
        }

        private Task CancelButtonClicked()
        {
            return OnClickCancel.InvokeAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "window__buttons");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "window__buttons-left");
            // The left area receives ChildContent, so callers can add extra buttons beside the
            // standard ones.
            builder.AddContent(4, ChildContent);
            builder.CloseElement();

            // Whitespace text between the two divs, matching what markup would produce between the
            // elements.
            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "window__buttons-right");

            // The OK block uses sequence numbers 8 to 16 and the cancel button starts at 17. The
            // numbers therefore stay the same whether or not OK is rendered, and Blazor's diff can
            // still match the cancel button.
            if (OkButtonVisible)
            {
                RenderFragment okContent = inner => inner.AddContent(16, OkLabel);

                builder.OpenComponent<TelerikButton>(8);
                builder.AddAttribute(9, "ThemeColor", "primary");
                builder.AddAttribute(10, "ButtonType", ButtonType.Button);
                builder.AddAttribute(11, "Enabled", OkButtonEnabled);
                builder.AddAttribute(12, "Icon", OkIcon);
                builder.AddAttribute(13, "IconClass", OkCssIcon);
                builder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OkButtonClicked));
                builder.AddAttribute(15, "ChildContent", okContent);
                builder.CloseComponent();
            }

            RenderFragment cancelContent = inner => inner.AddContent(23, CancelLabelComputed);

            // Cancel has no ThemeColor and no Enabled binding, so it renders with Telerik's
            // default look and stays clickable.
            builder.OpenComponent<TelerikButton>(17);
            builder.AddAttribute(18, "ButtonType", ButtonType.Button);
            builder.AddAttribute(19, "Icon", CancelIcon);
            builder.AddAttribute(20, "IconClass", CancelCssIcon);
            builder.AddAttribute(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelButtonClicked));
            builder.AddAttribute(22, "ChildContent", cancelContent);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
