namespace Zenrinia.Spa.Services.JsInterop.Util.Upload;

/// <summary>
/// Estado de la subida de archivos.
/// The members are sent by number from the upload script (js/util/upload/file-uploader.js), so
/// their order must stay the script's.
/// </summary>
public enum UploadingState
{
    /// <summary>
    /// Archivo listo para subir.
    /// </summary>
    Ready,

    /// <summary>
    /// Archivo a la espera de su turno de subida.
    /// </summary>
    Waiting,

    /// <summary>
    /// Archivo en progreso de subida.
    /// </summary>
    Uploading,

    /// <summary>
    /// Archivo subido.
    /// </summary>
    Uploaded,

    /// <summary>
    /// Archivo subido y registrado.
    /// </summary>
    Completed,

    /// <summary>
    /// Ocurrió un error al subir el archivo.
    /// </summary>
    Error,

    /// <summary>
    /// Subida cancelada.
    /// </summary>
    Cancelled,

    /// <summary>
    /// La subida terminó pero el registro del archivo falló.
    /// </summary>
    Fault,
}
