namespace Zenrinia.Spa;

/// <summary>
/// Fixed limits of the application: the period whose data can be shown and picked.
/// </summary>
public static class StaticSettings
{
    /// <summary>
    /// The first day that can be shown or picked.
    /// </summary>
    public static DateTime DefaultMinimumDate { get; } = new DateTime(2000, 1, 1);

    /// <summary>
    /// The last year that can be shown or picked: ten years after the current one.
    /// </summary>
    public static int DefaultMaximumYear { get; } = DateTime.Today.Year + 10;

    /// <summary>
    /// True for a day from <see cref="DefaultMinimumDate"/> to 31 December of
    /// <see cref="DefaultMaximumYear"/>, both included.
    /// </summary>
    public static bool IsInDefaultVisiblePeriodDate(DateTime date)
    {
        return date.Date >= DefaultMinimumDate && date.Year <= DefaultMaximumYear;
    }
}
