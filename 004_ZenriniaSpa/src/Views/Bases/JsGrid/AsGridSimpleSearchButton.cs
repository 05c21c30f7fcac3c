/*
 * Renders a search box made of a text input, a clear button and a search button, and passes the
 * current text to ApplyFilterCallback. The input is bound to SearchText through its change event.
 * Pressing Enter, clicking search or clicking clear all lead to RaiseApplyFilterEvent. Clear first
 * empties the text and re-renders, so the callback then receives an empty string. The clear button
 * gets a hidden modifier class whenever the text is blank or whitespace.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.JsGrid
{
    public class AsGridSimpleSearchButton : ComponentBase
    {
        /// <summary>
        /// Receives the search text each time a filter is applied; when it is null, Enter and the
        /// buttons update nothing outside this component.
        /// </summary>
        [Parameter]
        public Action<string>? ApplyFilterCallback { get; set; }

        /// <summary>
        /// Changes only through the input's change binding, not on every keystroke, so it and the
        /// clear button's visibility can lag behind what is typed.
        /// </summary>
        private string SearchText { get; set; } = string.Empty;

        /// <summary>
        /// A whitespace-only text such as "  " counts as empty, which hides the clear button.
        /// </summary>
        bool HasValue => !string.IsNullOrWhiteSpace(SearchText);

        private void HandleSearchButtonClicked()
        {
            RaiseApplyFilterEvent();
        }

        private void HandleClearButtonClicked()
        {
            SearchText = string.Empty;
            // Re-render so the emptied input and the hidden clear button show before the callback
            // runs.
            StateHasChanged();

            RaiseApplyFilterEvent();
        }

        private void HandleKeyboardEvent(KeyboardEventArgs args)
        {
            // Every key other than Enter is ignored; the text itself still arrives only through
            // the change binding.
            if (args.Key == "Enter")
            {
                RaiseApplyFilterEvent();
            }
        }

        private void RaiseApplyFilterEvent()
        {
            ApplyFilterCallback?.Invoke(SearchText);
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            var buttonCssClasses = "as-grid-simple-search-button__clear-button";
            // For example, with SearchText "abc" the class stays as is, and with "" it becomes
            // "as-grid-simple-search-button__clear-button
            // as-grid-simple-search-button__clear-button--hidden".
            if (!HasValue)
            {
                buttonCssClasses += " as-grid-simple-search-button__clear-button--hidden";
            }
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "as-grid-simple-search-button");
            __builder.OpenElement(2, "input");
            __builder.AddAttribute(3, "class", "as-grid-simple-search-button__input");
            __builder.AddAttribute(4, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs args) => { HandleKeyboardEvent(args); }));
            __builder.AddAttribute(5, "placeholder", AppStrings.Commons_Search);
            // The value attribute and the onchange binder form a two-way binding, and
            // SetUpdatesAttributeName marks "value" as the attribute the browser changes.
            __builder.AddAttribute(6, "value", BindConverter.FormatValue(SearchText));
            __builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, (string __value) => SearchText = __value, SearchText));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();

            __builder.AddMarkupContent(8, "\r\n\r\n    ");
            __builder.OpenElement(9, "button");
            __builder.AddAttribute(10, "class", buttonCssClasses);
            __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClearButtonClicked));
            __builder.OpenElement(12, "i");
            __builder.AddAttribute(13, "class", "fas fa-times");
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.AddMarkupContent(14, "\r\n\r\n    ");
            __builder.OpenElement(15, "button");
            __builder.AddAttribute(16, "class", "as-grid-simple-search-button__search-button");
            __builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            __builder.OpenElement(18, "i");
            __builder.AddAttribute(19, "class", "fas fa-search");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
