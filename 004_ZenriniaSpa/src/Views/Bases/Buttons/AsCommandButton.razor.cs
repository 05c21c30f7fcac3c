/*
 * Builds a command-style button on top of AsButton. It forwards the visual parameters but takes
 * over the click, so the parent's plain Action receives a CommandButtonEventArgs. That object
 * carries the configured Command string, the Tag object and the original mouse event. One handler
 * can then serve several buttons and tell them apart by Command or Tag.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class AsCommandButton : ComponentBase
    {
        [Parameter]
        public string Id { get; set; } = string.Empty;
        [Parameter]
        public string CssClass { get; set; } = string.Empty;
        [Parameter]
        public string Command { get; set; } = string.Empty;
        [Parameter]
        public string Icon { get; set; } = string.Empty;
        [Parameter]
        public string IconClass { get; set; } = string.Empty;
        [Parameter]
        public bool IsEnabled { get; set; } = true;
        [Parameter]
        public Action<CommandButtonEventArgs> OnClick { get; set; } = null!;
        [Parameter]
        public AsButtonType ButtonType { get; set; }
        [Parameter]
        public string Title { get; set; } = string.Empty;

        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        [Parameter]
        public object? Tag { get; set; }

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
        /// Runs synchronously. With no OnClick set, the click is ignored, so a button without a
        /// handler still renders but does nothing.
        /// </summary>
        private void HandleButtonClicked(MouseEventArgs e)
        {
            if (OnClick is null)
            {
                return;
            }

            OnClick(new CommandButtonEventArgs(Command, Tag, e));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment content = inner => inner.AddContent(10, ChildContent);

            // ButtonSize and ImageUrl are not passed, so AsButton keeps its own defaults for them.
            builder.OpenComponent<AsButton>(0);
            builder.AddAttribute(1, "Id", Id);
            builder.AddAttribute(2, "ButtonType", ButtonType);
            builder.AddAttribute(3, "CssClass", CssClass);
            builder.AddAttribute(4, "Icon", Icon);
            builder.AddAttribute(5, "IconClass", IconClass);
            builder.AddAttribute(6, "IsEnabled", IsEnabled);
            // Wrapping the handler with this as receiver makes Blazor re-render this component
            // after each click.
            builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonClicked));
            builder.AddAttribute(8, "Title", Title);
            builder.AddAttribute(9, "ChildContent", content);
            builder.CloseComponent();
        }
    }
}
