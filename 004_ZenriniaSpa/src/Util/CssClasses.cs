/*
 * Holds CSS class names as string constants and offers helpers that join several names into one
 * space-separated class attribute value. Info, Success, Danger and Warning take the caller's
 * classes and append one color class, so the color class is always the last token. System.Linq
 * supplies the Concat used by those helpers.
 */
using System.Linq;

namespace Zenrinia.Spa.Util
{
    /// <summary>
    /// Constantes com nome dos CSS classes reutilizáveis no app. Deve bater com os nomes das classes em app.css.
    /// </summary>
    public static class CssClasses
    {
        #region classes do app.css

        public const string ErrorText = "error-text";
        public const string SuccessText = "success-text";

        #endregion

        #region classes de cores para text
        public const string ColorAccent = "as-color-accent";
        public const string ColorDanger = "as-color-danger";
        public const string ColorDisabled = "as-color-disabled";
        public const string ColorInfo = "as-color-info";
        public const string ColorSuccess = "as-color-success";
        public const string ColorWarning = "as-color-warning";
        public const string ColorDarkGray2 = "color-darkgray2";
        #endregion

        #region classes para a timesheet

        /// <summary>
        /// TimesheetCellBorderRed uses a single hyphen where the other timesheet names use double
        /// underscores, so each constant must be matched exactly as written and not derived from
        /// the others.
        /// </summary>
        public const string TimesheetCellBorder = "timesheet-cell-border";
        public const string TimesheetCellBorderRed = "timesheet-cell-border--red";
        public const string TimesheetCellMobileClocking = "timesheet__cell--mobile-clocking";
        public const string TimesheetCellAnomalousClocking = "timesheet__cell--anomalous-clocking";
        public const string TimesheetCellManualClocking = "timesheet__cell--manual-clocking";
        public const string TimesheetCellGeolocatedClocking = "timesheet__cell--geolocated-clocking";
        public const string TimesheetCellClockingWithCausal = "timesheet__cell--clocking-with-causal";
        public const string TimesheetCellClockingWithJob = "timesheet__cell--clocking-with-job";
        public const string TimesheetCellDay = "timesheet__cell--day";
        public const string TimesheetCellDayMissing = "timesheet__cell--day-missing";
        public const string TimesheetCellDayHoliday = "timesheet__cell--day-holiday";
        public const string TimesheetCellDaySelected = "timesheet__cell--day-selected";
        public const string TimesheetCellDayAnomalous = "timesheet__cell--day-anomalous";
        public const string TimesheetCellDayManual = "timesheet__cell--day-manual";
        public const string TimesheetCellDayForcedTimetable = "timesheet__cell--day-forced-timetable";
        public const string TimesheetCellDayOvertimeNotAuthorized = "timesheet__cell--day-overtime-not-authorized";
        #endregion


        /// <summary>
        /// Joins the given names with single spaces, so Combine("a", "b") gives "a b". With no
        /// arguments it returns an empty string, and a null entry becomes an empty token, which
        /// leaves a double space.
        /// </summary>
        public static string Combine(params string[] classes)
        {
            return string.Join(" ", classes);
        }

        public static string Info(params string[] classes)
        {
            // Concat keeps the caller's order, so Info("x") gives "x as-color-info". Info() gives
            // just "as-color-info", with no leading space.
            return string.Join(" ", classes.Concat(new string[] { ColorInfo }));
        }

        public static string Success(params string[] classes)
        {
            return string.Join(" ", classes.Concat(new string[] { ColorSuccess }));
        }

        public static string Danger(params string[] classes)
        {
            // Danger(ErrorText) yields "error-text as-color-danger". Duplicates are not removed,
            // so Danger(ColorDanger) repeats the token.
            return string.Join(" ", classes.Concat(new string[] { ColorDanger }));
        }

        public static string Warning(params string[] classes)
        {
            return string.Join(" ", classes.Concat(new string[] { ColorWarning }));
        }
    }
}
