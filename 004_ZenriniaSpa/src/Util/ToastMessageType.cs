namespace Zenrinia.Spa.Util {
    
    /// <summary>
    /// Indica el tipo de mensaje que se quiere mostrar dentro de los toasts de notificaciones
    /// </summary>
    public enum ToastMessageType { 
        /// <summary>
        /// Information is member zero, so an unset toast type is Information.
        /// </summary>
        Information,
        Warning,
        Error,
        Success
    }
}
