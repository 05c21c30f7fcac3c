using System;

namespace Zenrinia.Spa.Services.JsInterop.Util.Upload;

/// <summary>
/// Argumentos del evento de subida de archivo.
/// </summary>
public class UploadingEventArgs : EventArgs
{
    /// <summary>
    /// Ej: 100
    /// </summary>
    public long Total { get; set; }

    /// <summary>
    /// Cantidad subida.
    /// Ej: 84
    /// </summary>
    public long Loaded { get; set; }

    /// <summary>
    /// Estado de la subida de archivos.
    /// </summary>
    public UploadingState State { get; set; }

    /// <summary>
    /// Mensaje cuando esté en estado de error.
    /// </summary>
    public string? Status { get; set; }

    /// <summary>
    /// Identificador de referencia utilizado para indentificar el evento.
    /// </summary>
    public string ReferenceId { get; set; } = "";
}
