using System.Globalization;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Helpers for values written the HTML/CSS way.
    /// </summary>
    public static class UtilHtml
    {
        /// <summary>
        /// A width in pixels as written in CSS: "120px" or "120" gives 120; an empty width, another
        /// unit or text that is not a number gives 0.
        /// </summary>
        public static double ParsePixelWidth(string? width)
        {
            var text = (width ?? string.Empty).Trim();
            if (text.EndsWith("px", StringComparison.OrdinalIgnoreCase))
                text = text[..^2].TrimEnd();

            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var pixels) ? pixels : 0;
        }
    }
}
