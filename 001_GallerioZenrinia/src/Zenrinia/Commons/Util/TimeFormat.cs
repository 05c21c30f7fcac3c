namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// How a time value is shown.
    /// </summary>
    public enum TimeFormat
    {
        Sexagesimal = 0,
        Centesimal = 1,
        Minutes = 2,
        Time2Decimal = 3,
        HoursAndMinutes = 4,
        HoursAndDecimals = 5,
        Hours = 6,
        Exhibition = 7
    }
}
