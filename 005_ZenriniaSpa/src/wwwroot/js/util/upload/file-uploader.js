// Module "util/upload/file-uploader": sends one file chosen in a Blazor InputFile to the upload address the server
// gave (multipart/form-data, field "file", with the server's file name and the server's headers) and reports each
// step to JsInteropEventsHub.OnFileUploadingEventAsync as UploadingEventArgs {total, loaded, state, status,
// referenceId}.
import { invokeEventsHub } from '../events-hub.js';

// Numbers of the members of the C# enum Zenrinia.Spa.Services.JsInterop.Util.Upload.UploadingState (sent as
// numbers, the default of System.Text.Json). Keep them in the enum's order.
export const UploadingState = Object.freeze({
    Ready: 0,
    Waiting: 1,
    Uploading: 2,
    Uploaded: 3,
    Completed: 4,
    Error: 5,
    Cancelled: 6,
    Fault: 7
});

/**
 * @param {string} inputFileId id of the <input type="file">
 * @param {number} fileIndex position of the file in the input's current selection
 * @param {string} url address the file is posted to
 * @param {string} fileName name the server expects for the file
 * @param {Object<string,string>|null} headers extra request headers
 * @param {string|null} referenceId passed back with every report
 * @returns {{upload: function(): void, dispose: function(): void}}
 */
export function createUploader(inputFileId, fileIndex, url, fileName, headers, referenceId) {
    let request = null;

    function report(state, loaded, total, status) {
        return invokeEventsHub('OnFileUploadingEventAsync', {
            total: total,
            loaded: loaded,
            state: state,
            status: status ?? null,
            referenceId: referenceId ?? ''
        });
    }

    return {
        upload() {
            const input = document.getElementById(inputFileId);
            const file = input && input.files ? input.files[fileIndex] : undefined;
            if (!file) {
                report(UploadingState.Error, 0, 0, `No file ${fileIndex} in the input "${inputFileId}".`);
                return;
            }

            const body = new FormData();
            body.append('file', file, fileName || file.name);

            const xhr = new XMLHttpRequest();
            request = xhr;
            xhr.open('POST', url);
            for (const [name, value] of Object.entries(headers ?? {})) {
                xhr.setRequestHeader(name, value);
            }

            // The request body is a little larger than the file: progress is given in bytes of the file.
            xhr.upload.onprogress = event => {
                const share = event.lengthComputable && event.total > 0 ? event.loaded / event.total : 0;
                report(UploadingState.Uploading, Math.min(file.size, Math.round(share * file.size)), file.size);
            };
            xhr.onload = () => {
                if (xhr.status >= 200 && xhr.status < 300) {
                    report(UploadingState.Uploaded, file.size, file.size);
                } else {
                    report(UploadingState.Error, 0, file.size, `${xhr.status} ${xhr.statusText}`.trim());
                }
            };
            xhr.onerror = () => report(UploadingState.Error, 0, file.size, `The upload to ${url} failed.`);
            xhr.onabort = () => report(UploadingState.Cancelled, 0, file.size);

            report(UploadingState.Uploading, 0, file.size);
            xhr.send(body);
        },

        /** Stops an upload still running (reported as Cancelled). */
        dispose() {
            if (request && request.readyState !== XMLHttpRequest.DONE) request.abort();
            request = null;
        }
    };
}
