namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Holidays whose date moves from year to year.
    /// </summary>
    public enum MobileHolidayType
    {
        None = 0,
        Easter = 1
    }
}
