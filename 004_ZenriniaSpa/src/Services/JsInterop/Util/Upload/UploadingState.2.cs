/*
 * Upload stages, from ready through progress to completed, error or aborted.
 */
namespace Zenrinia.Spa.Services.JsInterop.Util.Upload {
    public enum UploadingState {
        ReadyToUpload,
        UploadStart,
        Progress,
        Completed,
        Error,
        Aborted,
    }
}
