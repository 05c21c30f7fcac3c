/*
 * Shows or hides a full-screen spinner overlay that follows a shared SpinnerStateService. On
 * initialization it subscribes to the service's StateChanged event and copies the current
 * visibility. Each later change, like ShowSpinner and HideSpinner, goes through SetVisibility, and
 * Dispose removes the subscription.
 */
namespace Zenrinia.Spa.Views.Components.Application
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System;
    using Zenrinia.Spa.State.Application;

    public sealed class Spinner : ComponentBase, IDisposable
    {
        [Inject]
        private SpinnerStateService SpinnerState { get; set; }

        private bool IsVisible { get; set; } = false;

        protected override void OnInitialized()
        {
            this.SpinnerState.StateChanged += this.HandleSpinnerStateChanged;

            // Comprobamos el estado inicial
            if (this.SpinnerState.State.IsVisible)
            {
                this.SetVisibility(true);
            }
        }

        private void HandleSpinnerStateChanged(SpinnerStateService e)
        {
            this.SetVisibility(e.State.IsVisible);
        }

        /// <summary>
        /// Returning early when nothing changes avoids a redundant re-render. StateHasChanged is
        /// needed because notifications from the service arrive outside Blazor's own event
        /// handling, which would not re-render the component by itself.
        /// </summary>
        private void SetVisibility(bool visible)
        {
            if (this.IsVisible == visible)
            {
                return;
            }

            this.IsVisible = visible;
            this.StateHasChanged();
        }

        public void ShowSpinner()
        {
            this.SetVisibility(true);
        }

        public void HideSpinner()
        {
            this.SetVisibility(false);
        }

        public void Dispose()
        {
            // Unsubscribing stops the service from calling back into this component after it has
            // been removed.
            this.SpinnerState.StateChanged -= this.HandleSpinnerStateChanged;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The markup is always rendered and only toggled through the display style, so hiding
            // keeps the element in the DOM.
            string style = this.IsVisible ? "display: flex;" : "display: none;";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "spinner-container");
            builder.AddAttribute(2, "style", style);
            builder.AddMarkupContent(3, "<div class=\"spinner-overlay\"></div>\r\n    ");
            builder.AddMarkupContent(4, "<div class=\"spinner-image\"><i class=\"fas fa-spinner fa-spin color-error\" style=\"font-size: 80px;\"></i></div>");
            builder.CloseElement();
        }
    }
}
