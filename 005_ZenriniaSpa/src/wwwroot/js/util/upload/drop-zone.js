// Module "util/upload/drop-zone": lets files be dropped (or pasted) onto an element and hands them to a Blazor
// InputFile, whose OnChange then runs as if they had been chosen with its button.
const HOVER_CLASS = 'as-drop-zone--hover';

/**
 * @param {string} dropZoneId id of the element that takes the drop
 * @param {string} inputFileId id of the <input type="file"> rendered by InputFile
 * @returns {{dispose: function(): void}}
 */
export function configureFileDropZone(dropZoneId, inputFileId) {
    const dropZone = document.getElementById(dropZoneId);
    const inputFile = document.getElementById(inputFileId);
    if (!dropZone || !inputFile) {
        throw new Error(`configureFileDropZone: no element "${dropZone ? inputFileId : dropZoneId}".`);
    }

    function passFiles(files) {
        if (!files || files.length === 0) return;
        inputFile.files = files;
        inputFile.dispatchEvent(new Event('change', { bubbles: true }));
    }

    function onDragHover(event) {
        event.preventDefault();
        dropZone.classList.add(HOVER_CLASS);
    }

    function onDragLeave(event) {
        event.preventDefault();
        dropZone.classList.remove(HOVER_CLASS);
    }

    function onDrop(event) {
        event.preventDefault();
        dropZone.classList.remove(HOVER_CLASS);
        passFiles(event.dataTransfer && event.dataTransfer.files);
    }

    function onPaste(event) {
        passFiles(event.clipboardData && event.clipboardData.files);
    }

    dropZone.addEventListener('dragenter', onDragHover);
    dropZone.addEventListener('dragover', onDragHover);
    dropZone.addEventListener('dragleave', onDragLeave);
    dropZone.addEventListener('drop', onDrop);
    dropZone.addEventListener('paste', onPaste);

    return {
        dispose() {
            dropZone.removeEventListener('dragenter', onDragHover);
            dropZone.removeEventListener('dragover', onDragHover);
            dropZone.removeEventListener('dragleave', onDragLeave);
            dropZone.removeEventListener('drop', onDrop);
            dropZone.removeEventListener('paste', onPaste);
        }
    };
}
