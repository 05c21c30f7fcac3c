/*
 * Shows a validation-error header whenever the cascaded EditContext holds any validation messages.
 * It subscribes to OnValidationStateChanged in OnInitialized and recounts the messages on each
 * change. It re-renders only when the result flips, and it unsubscribes in Dispose. Without a
 * cascading EditContext it never subscribes and renders nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Validation
{
    public sealed class AsValidationNotifier : ComponentBase, IDisposable
    {
        /// <summary>
        /// Rendering depends on this flag, but setting it from outside triggers no re-render.
        /// </summary>
        public bool HasValidationErrors { get; set; }

        [CascadingParameter]
        EditContext? EditContext { get; set; }

        [Inject]
        private Services.Application.IAppCommonsService Commons { get; set; } = null!;

        protected override void OnInitialized()
        {
            if (EditContext is null)
                return;

            EditContext.OnValidationStateChanged += HandleValidationStateChanged;
        }

        void HandleValidationStateChanged(object? sender, ValidationStateChangedEventArgs e)
        {
            // Counts messages for all fields of the form, not one field only; a missing context
            // counts as no errors.
            bool hasValidationErrors = EditContext?.GetValidationMessages().Any() ?? false;

            // Skips the re-render when the error state has not changed since the last
            // notification.
            if (HasValidationErrors == hasValidationErrors)
                return;

            HasValidationErrors = hasValidationErrors;
            StateHasChanged();
        }

        public void Dispose()
        {
            if (EditContext is null)
                return;

            // Detaches the handler so that the EditContext no longer calls into this disposed
            // component.
            EditContext.OnValidationStateChanged -= HandleValidationStateChanged;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (HasValidationErrors)
            {
                __builder.AddMarkupContent(0, "<div class=\"validation-notification-header\">        Verifica gli errori di convalida\r\n    </div>");
            }
        }
    }
}
