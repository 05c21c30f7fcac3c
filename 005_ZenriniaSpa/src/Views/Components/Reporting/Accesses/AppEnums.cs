using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Reporting.Accesses;

/// <summary>
/// Enum values offered as choices, each with its translated label.
/// </summary>
public static class AppEnums
{
    /// <summary>
    /// The access states the accesses report can be limited to (all, accepted, denied).
    /// </summary>
    public static class EmployeeAccessState
    {
        public static IEnumerable<ValueLabelItem> Values =>
            UtilAppLocalization.GetEnumTranslations<ClockingAccessStateForReport>()
                .Select(o => new ValueLabelItem(o.Key, o.Value))
                .ToArray();
    }
}
