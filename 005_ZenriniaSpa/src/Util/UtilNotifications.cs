using Blazored.Toast.Services;

namespace Zenrinia.Spa.Util
{
    /// <summary>
    /// Shows notifications in our manner. For now it's just a proxy (that obfuscates a third-party notification lib), but 
    /// if in the future we get to string-ify notifications and signalize a server of them, it will be much easier to do it 
    /// using this notification wrapping class.
    /// </summary>
    public static class UtilNotifications
    {
        /// <summary>
        /// Each method passes the message straight to the matching toast kind, so callers depend
        /// only on these names and not on the toast service's own calls.
        /// </summary>
        public static void SignalizeSuccess(this IToastService toastifacationManager, string successMessage)
        {
            toastifacationManager.ShowSuccess(successMessage);
        }

        public static void SignalizeInformation(this IToastService toastifacationManager, string infoMessage)
        {
            toastifacationManager.ShowInfo(infoMessage);
        }

        public static void SignalizeWarning(this IToastService toastifacationManager, string warningMessage)
        {
            toastifacationManager.ShowWarning(warningMessage);
        }

        /// <summary>
        /// Errors go through the same path as the other kinds; no extra logging or handling happens
        /// here.
        /// </summary>
        public static void SignalizeError(this IToastService toastifacationManager, string errorMessage)
        {
            toastifacationManager.ShowError(errorMessage);
        }
    }
}
