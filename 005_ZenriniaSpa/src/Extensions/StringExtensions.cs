using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Extensions;

/// <summary>
/// Renders resource texts that hold markup, such as the ribbon labels broken over two lines.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// The text as markup; line breaks in it become &lt;br/&gt;.
    /// </summary>
    public static MarkupString Html(this string text)
    {
        return HtmlHelper.ToHtml((text ?? string.Empty).Replace("\r\n", "<br/>").Replace("\n", "<br/>"));
    }

    /// <summary>
    /// The text as markup, as it is.
    /// </summary>
    public static MarkupString ToHtml(this string text)
    {
        return HtmlHelper.ToHtml(text ?? string.Empty);
    }

    /// <summary>
    /// The first characters of the text on one line, with "..." when it is longer.
    /// </summary>
    public static string GetStringPreview(this string text, int maxLength)
    {
        var line = (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ");

        return line.Length <= maxLength ? line : line[..maxLength] + "...";
    }
}
