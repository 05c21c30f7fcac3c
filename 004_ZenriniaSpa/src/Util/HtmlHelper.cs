/*
 * Joins strings with no separator into a MarkupString, which Blazor renders as raw markup rather
 * than encoded text.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Util
{
    public static class HtmlHelper
    {
        public static MarkupString ToHtml(params string[] strings)
        {
            return (MarkupString)string.Concat(strings);
        }
    }
}
