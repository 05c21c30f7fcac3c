/*
 * Turns changes published by ToastStateService into Blazored.Toast notifications. The component
 * subscribes to StateChanged when initialized and unsubscribes on Dispose. Each change is checked
 * for content, given a title (the state's own or a per-type default from AppStrings) and sent to
 * the matching IToastService method. BuildRenderTree hosts the BlazoredToasts container that
 * displays those toasts, configured with CSS classes and icons for each type.
 */
namespace Zenrinia.Spa.Views.Components.Application
{
    using Blazored.Toast;
    using Blazored.Toast.Configuration;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.State.Application;
    using Zenrinia.Spa.State.Application.Data;
    using Zenrinia.Spa.Util;

    public sealed class Toaster : ComponentBase, IDisposable
    {
        [Inject]
        private ToastStateService ToastStateService { get; set; }

        [Inject]
        private Blazored.Toast.Services.IToastService ToastService { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            this.ToastStateService.StateChanged += this.ToastStateService_StateChanged;
        }

        private void ToastStateService_StateChanged(ToastStateService e)
        {
            ToastStateData toastStateData = e.State;
            // A state with both text and title blank shows nothing. If only one is blank the toast
            // still appears, so an empty text gives a message of just the title followed by ": ".
            if (string.IsNullOrWhiteSpace(toastStateData.MessageText) && string.IsNullOrWhiteSpace(toastStateData.MessageTitle))
            {
                return;
            }

            // Example: an Error state with a blank title and the text "Save failed" yields
            // AppStrings.Toast_TitleError followed by ": Save failed".
            string title = GetTitleOrDefault(toastStateData.MessageTitle, toastStateData.MessageType);

            // Message types not listed here show no toast. Blazored.Toast 4 takes no heading, so the
            // title leads the message.
            switch (toastStateData.MessageType)
            {
                case ToastMessageType.Error:
                    this.ToastService.ShowError($"{title}: {toastStateData.MessageText}");
                    break;

                case ToastMessageType.Information:
                    this.ToastService.ShowInfo($"{title}: {toastStateData.MessageText}");
                    break;

                case ToastMessageType.Warning:
                    this.ToastService.ShowWarning($"{title}: {toastStateData.MessageText}");
                    break;

                case ToastMessageType.Success:
                    this.ToastService.ShowSuccess($"{title}: {toastStateData.MessageText}");
                    break;
            }
        }

        /// <summary>
        /// A title with any non-whitespace character wins over the defaults. Otherwise each of the
        /// four known types maps to its own resource string. Any other type gets an empty string,
        /// which never reaches the screen because the caller's switch ignores that type as well.
        /// </summary>
        private static string GetTitleOrDefault(string title, ToastMessageType messageType)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                return title;
            }
            string result;
            switch (messageType)
            {
                case ToastMessageType.Error:
                    result = AppStrings.Toast_TitleError;
                    break;

                case ToastMessageType.Information:
                    result = AppStrings.Toast_TitleInformation;
                    break;

                case ToastMessageType.Success:
                    result = AppStrings.Toast_TitleSuccess;
                    break;

                case ToastMessageType.Warning:
                    result = AppStrings.Toast_TitleWarning;
                    break;

                default:
                    result = string.Empty;
                    break;
            }

            return result;
        }

        public void Dispose()
        {
            // Removing the handler keeps later state changes from reaching a component that is no
            // longer in the tree.
            this.ToastStateService.StateChanged -= this.ToastStateService_StateChanged;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // default(IconType) is the enum's zero value, so the IconType parameter receives that
            // member rather than null.
            IconType? iconType = default(IconType);

            builder.OpenComponent<BlazoredToasts>(0);
            builder.AddAttribute(1, "ErrorClass", "toast__error");
            builder.AddAttribute(2, "ErrorIcon", "fas fa-exclamation-circle");
            builder.AddAttribute(3, "InfoClass", "toast__info");
            builder.AddAttribute(4, "InfoIcon", "fas fa-info");
            builder.AddAttribute(5, "SuccessClass", "toast__success");
            builder.AddAttribute(6, "SuccessIcon", "fas fa-check");
            builder.AddAttribute(7, "WarningClass", "toast__warning");
            builder.AddAttribute(8, "WarningIcon", "fas fa-exclamation-triangle");
            builder.AddAttribute(9, "IconType", iconType);
            builder.AddAttribute(10, "ShowCloseButton", true);
            // Blazored.Toast counts Timeout in seconds, so each toast closes after five seconds
            // unless it is closed earlier with the close button.
            builder.AddAttribute(11, "Timeout", 5);
            builder.AddAttribute(12, "ShowProgressBar", true);
            builder.AddAttribute(13, "Position", ToastPosition.BottomRight);
            builder.CloseComponent();
        }
    }
}
