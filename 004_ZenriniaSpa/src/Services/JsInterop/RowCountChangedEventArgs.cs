namespace Zenrinia.Spa.Services.JsInterop;

/// <summary>
/// Argumentos que se le pasarán al evento correspondiente.
/// </summary>
public class RowCountChangedEventArgs : EventArgs
{
    /// <summary>
    /// The current row count.
    /// </summary>
    public int RowCount { get; set; }
}
