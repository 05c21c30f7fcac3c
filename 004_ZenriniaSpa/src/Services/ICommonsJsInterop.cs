/*
 * Wraps calls into the SPA's JavaScript for logging, prompts, the loader, language and timezone,
 * focus and scrolling, the clipboard, opening pages, context menus and file downloads. Members
 * returning Task must be awaited to get their result or completion. The void members give the
 * caller no completion signal, and the bool and BoundingClientRect members return their value
 * directly.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Services.JsInterop;

namespace Zenrinia.Spa.Services {

    /// <summary>
    /// Proporciona métodos que nos permiten llamar a librería/s JavaScript que reside/n en el wwwroot de la SPA de Blazor.
    /// </summary>
    public interface ICommonsJsInterop {

        Task LogAsync(params object[] args);

        Task<string> PromptAsync(string message);


        Task HideLoaderAsync();

        Task<int> GetTimezoneOffsetAsync();

        Task<string> GetZenriniaCurrentLanguageAsync();

        bool IsFocusInsideElementWithClass(string className);

        Task SetZenriniaCurrentLanguageAsync(string locale);

        void ScrollToElement(string selector);

        void FocusInputFromBlazor(string selector, bool selectContent = false);

        /// <summary>
        /// Takes an ElementReference instead of a selector string, unlike FocusInputFromBlazor.
        /// </summary>
        void FocusElementFromBlazor(ElementReference element, bool selectContent = false);

        void DownloadFromUrl(string url);

        void CopyToClipboard(string elementId);

        void InsertAtCursor(string elementId, string value);

        Task OpenUrlAsNewPageAsync(string url);

        BoundingClientRect GetBoundingClientRect(string elementId);

        Task AttachContextMenuAsync(object targetElement, object targetComponent);

        /// <summary>
        /// Two download forms: this one reads from a Stream, and the next one sends a byte array
        /// that is already held in memory.
        /// </summary>
        Task DownloadFileFromStreamAsync(string fileName, Stream stream);
        
        Task DownloadFileFromBinaryAsync(string fileName, byte[] data);
    }
}
