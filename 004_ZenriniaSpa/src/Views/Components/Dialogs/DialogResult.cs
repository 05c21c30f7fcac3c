namespace Zenrinia.Spa.Views.Components.Dialogs {
    /// <summary>
    /// Define los valores devueltos por los diferentes componentes/elementos de diálogo.
    /// </summary>
    public enum DialogResult {
        /// <summary>
        /// Ok is zero here, whereas Cancel is zero in the other dialog result enums.
        /// </summary>
        Ok,
        Cancel
    }
}
