using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews
{
    /// <summary>
    /// Helpers shared by data views and the edit models built on them.
    /// </summary>
    public static class DataViewHelper
    {
        /// <summary>
        /// Keeps only the time of day, put onto the zero date: 14:30 on any day becomes 14:30 on the zero date.
        /// </summary>
        public static DateTime GetTimeOnZeroDate(DateTime value) => UtilDateTime.SetDateToZeroDate(value);
    }
}
