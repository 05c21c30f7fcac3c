namespace Zenrinia.Spa.Services.JsInterop.Util.Upload;

/// <summary>
/// Estado de la subida de archivos.
/// </summary>
public enum UploadingState
{
    /// <summary>
    /// Archivo en progreso de subida.
    /// </summary>
    Pending,

    /// <summary>
    /// Archivo subido.
    /// </summary>
    Success,

    /// <summary>
    /// Ocurrió un error al subir el archivo.
    /// </summary>
    Error,
}
