// The zenrinia global that the C# code calls by name (CommonsJsInterop prefixes "zenrinia.commons.", MainJsInterop
// calls "zenrinia.setRandomBackground"). A classic script loaded before Blazor starts: Program.Main asks
// getZenriniaCurrentLanguage before the app runs. The functions called through IJSInProcessRuntime.Invoke return
// plain values, never promises.
(function () {
    'use strict';

    // localStorage key under which the chosen user interface language is kept.
    var LANGUAGE_STORAGE_KEY = 'zenrinia.language';
    var LOADER_ID = 'app-loader';

    function getElementByIdOrFail(elementId) {
        var element = document.getElementById(elementId);
        if (!element) throw new Error('No element with id "' + elementId + '".');
        return element;
    }

    function downloadFromHref(href, fileName) {
        var anchor = document.createElement('a');
        anchor.href = href;
        anchor.download = fileName || '';
        anchor.style.display = 'none';
        document.body.appendChild(anchor);
        anchor.click();
        anchor.remove();
    }

    function focusElement(element, selectContent) {
        element.focus();
        if (selectContent && typeof element.select === 'function') element.select();
    }

    var commons = {
        /** Culture name for new CultureInfo(...): the stored choice, else the browser's language. */
        getZenriniaCurrentLanguage: function () {
            var stored = null;
            try { stored = window.localStorage.getItem(LANGUAGE_STORAGE_KEY); } catch (e) { stored = null; }
            return stored || navigator.language || (navigator.languages && navigator.languages[0]) || 'en';
        },

        setZenriniaCurrentLanguage: function (locale) {
            window.localStorage.setItem(LANGUAGE_STORAGE_KEY, locale);
        },

        hideLoader: function () {
            var loader = document.getElementById(LOADER_ID);
            if (loader) loader.remove();
        },

        /** Minutes to add to local time to get UTC (the C# side negates it). */
        blazorGetTimezoneOffset: function () {
            return new Date().getTimezoneOffset();
        },

        showPrompt: function (message) {
            return window.prompt(message);
        },

        isFocusInsideElementWithClass: function (className) {
            var active = document.activeElement;
            return !!(active && active.closest('.' + CSS.escape(className)));
        },

        scrollToElement: function (selector) {
            var element = document.querySelector(selector);
            if (element) element.scrollIntoView({ block: 'nearest' });
            return null;
        },

        /** Focuses the element the selector names; a dialog rendered in the same frame gets one more try. */
        focusInputFromBlazor: function (selector, selectContent) {
            var element = document.querySelector(selector);
            if (element) {
                focusElement(element, selectContent);
            } else {
                window.requestAnimationFrame(function () {
                    var later = document.querySelector(selector);
                    if (later) focusElement(later, selectContent);
                });
            }
            return null;
        },

        focusElementFromBlazor: function (element, selectContent) {
            if (element) focusElement(element, selectContent);
            return null;
        },

        downloadFromUrl: function (url) {
            downloadFromHref(url);
            return null;
        },

        /** Copies the value (or text) of the element with the given id (no #). */
        copyToClipboard: function (elementId) {
            var element = getElementByIdOrFail(elementId);
            var text = element.value !== undefined ? element.value : element.textContent;
            if (navigator.clipboard && window.isSecureContext) {
                navigator.clipboard.writeText(text);
            } else {
                element.select();
                document.execCommand('copy');
            }
            return null;
        },

        /** Replaces the selection of the input/textarea with the text and tells Blazor's bindings. */
        insertAtCursor: function (elementId, text) {
            var element = getElementByIdOrFail(elementId);
            var start = element.selectionStart != null ? element.selectionStart : element.value.length;
            var end = element.selectionEnd != null ? element.selectionEnd : start;
            element.setRangeText(text, start, end, 'end');
            element.focus();
            element.dispatchEvent(new Event('input', { bubbles: true }));
            element.dispatchEvent(new Event('change', { bubbles: true }));
            return null;
        },

        /** Rectangle of the element with the given id (no #), used to place context menus. */
        getBoundingClientRect: function (elementId) {
            var rect = getElementByIdOrFail(elementId).getBoundingClientRect();
            return {
                x: rect.x, y: rect.y, width: rect.width, height: rect.height,
                top: rect.top, right: rect.right, bottom: rect.bottom, left: rect.left
            };
        },

        /**
         * Keeps the browser's own context menu off the target, so that the component's menu is the one shown.
         * The .NET reference is held with the element and released when the element is attached again.
         */
        attachContextMenu: function (targetElement, dotNetReference) {
            if (!targetElement) return;
            if (targetElement.__zenriniaContextMenu) {
                var previous = targetElement.__zenriniaContextMenu;
                targetElement.removeEventListener('contextmenu', previous.listener);
                previous.dotNetReference.dispose();
            }
            var listener = function (event) { event.preventDefault(); };
            targetElement.addEventListener('contextmenu', listener);
            targetElement.__zenriniaContextMenu = { listener: listener, dotNetReference: dotNetReference };
        },

        /** Saves the bytes of a DotNetStreamReference as a file. */
        downloadFileFromStream: async function (fileName, streamReference) {
            var arrayBuffer = await streamReference.arrayBuffer();
            var url = URL.createObjectURL(new Blob([arrayBuffer]));
            downloadFromHref(url, fileName);
            URL.revokeObjectURL(url);
        },

        toggleFullScreen: function () {
            if (document.fullscreenElement) {
                document.exitFullscreen();
            } else {
                document.documentElement.requestFullscreen();
            }
        }
    };

    window.zenrinia = window.zenrinia || {};
    window.zenrinia.commons = commons;

    /** Shows one of the images, picked at random, as the background of the element. */
    window.zenrinia.setRandomBackground = function (elementSelector, imagePaths) {
        var element = document.querySelector(elementSelector);
        if (!element || !imagePaths || imagePaths.length === 0) return;
        var path = imagePaths[Math.floor(Math.random() * imagePaths.length)];
        element.style.backgroundImage = 'url("' + path + '")';
    };

    // Availability hours dialog (AvailabilityHoursEditDialog): its inner tables call these handlers inline and
    // its cells carry data-item-id="day-hour". A drag from one cell to another selects the rectangle between them
    // through the dialog's JSInvokable StartSelection and SelectionToCell.
    var availabilityHours = { dialogReference: null, selecting: false, lastCell: null };

    function availabilityHoursCell(event) {
        var cell = event.target.closest ? event.target.closest('td[data-item-id]') : null;
        if (!cell) return null;
        var parts = cell.getAttribute('data-item-id').split('-');
        return { day: parseInt(parts[0], 10), hour: parseInt(parts[1], 10), key: cell.getAttribute('data-item-id') };
    }

    window.setAvailabilityHoursEditDialogRef = function (dialogReference) {
        availabilityHours.dialogReference = dialogReference;
    };

    window.onAvailabilityHoursCellMouseDown = function (event) {
        var cell = availabilityHoursCell(event);
        if (!cell || !availabilityHours.dialogReference || event.button !== 0) return;
        event.preventDefault();
        availabilityHours.selecting = true;
        availabilityHours.lastCell = cell.key;
        availabilityHours.dialogReference.invokeMethodAsync('StartSelection', cell.day, cell.hour);
    };

    window.onAvailabilityHoursCellMouseMove = function (event) {
        if (!availabilityHours.selecting) return;
        var cell = availabilityHoursCell(event);
        if (!cell || cell.key === availabilityHours.lastCell) return;
        availabilityHours.lastCell = cell.key;
        availabilityHours.dialogReference.invokeMethodAsync('SelectionToCell', cell.day, cell.hour);
    };

    window.onAvailabilityHoursCellMouseUp = function (event) {
        if (!availabilityHours.selecting) return;
        var cell = availabilityHoursCell(event);
        availabilityHours.selecting = false;
        if (cell && cell.key !== availabilityHours.lastCell) {
            availabilityHours.dialogReference.invokeMethodAsync('SelectionToCell', cell.day, cell.hour);
        }
        availabilityHours.lastCell = null;
    };

    // A button released outside the day tables ends the drag too.
    document.addEventListener('mouseup', function () {
        availabilityHours.selecting = false;
        availabilityHours.lastCell = null;
    });
})();
