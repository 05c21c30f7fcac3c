/*
 * Optional per-grid settings; the field-name list starts as an empty array rather than null.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridCustomSettings
{
    public string[] ForceDefaultFormatFieldNames { get; set; } = Array.Empty<string>();

    public TimeFormat? TimeFormat { get; set; }

    public Dictionary<string, object>? Data { get; set; }
}
