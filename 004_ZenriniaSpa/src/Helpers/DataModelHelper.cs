using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Classe de apoio à manipulação de dados da Blazor SPA
/// </summary>
public static class DataModelHelper
{
    #region têmpora SPA Specific

    // método que recebe um DateTime e retorna uma data qualquer, mas o Time tem de ser respeitado
    static readonly DateTime _baseDateForTimeEdit = new (1900, 1, 1);

    /// <summary>
    /// Obtém uma data para usar nos controlos DateDayTime
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static DateTime GetDateForTimeEdit(DateTime? value) =>
        _baseDateForTimeEdit.Add(value.HasValue ? value.Value.TimeOfDay : new TimeSpan());

    /// <summary>
    /// Obtém uma data para usar nos controlos DateDayTime Nullable
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static DateTime? GetDateForTimeEditNullable(DateTime? value)
    {
        // Null stays null here, whereas GetDateForTimeEdit turns null into midnight on the base
        // date.
        if (!value.HasValue)
            return null;

        // The date part is dropped and only the time of day is kept on 1 January 1900. For
        // example, 14:30 on any day becomes 14:30 on 1 January 1900.
        return _baseDateForTimeEdit.Add(value.Value.TimeOfDay);
    }

    /// <summary>
    /// Obtém uma data para usar na ordenação das Zero Date da Zenrinia
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static DateTime? GetDateTimeFromTimeEditNullable(DateTime? value)
    {
        if (!value.HasValue)
            return null;

        // Moves the edited time onto UtilDateTime.ZeroDateTime instead of the editor base date, so
        // stored times sort as Zenrinia zero dates. For example, 14:30 becomes ZeroDateTime plus
        // 14:30.
        return UtilDateTime.ZeroDateTime.Add(value.Value.TimeOfDay);
    }

    /// <summary>
    /// Obtém um valor em minutos a partir de um datetime dos controlos DateDayTime
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static int TimeMinutesFromDateTime(DateTime value) => (int)value.TimeOfDay.TotalMinutes;

    /// <summary>
    /// Obtém um datetime dos controlos DateDayTime a partir de um valor em minutos
    /// </summary>
    /// <param name="minutes">Minutos a passar</param>
    /// <returns></returns>
    public static DateTime TimeMinutesToDateTime(int minutes) => UtilDateTime.ZeroDateTime.AddMinutes(minutes);

    /// <summary>
    /// Obtém a data a Nullable se devolver uma data minima para pode ser apresentado convenientemente nos layouts
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static DateTime? GetDateAsNullable(DateTime value)
    {
        // A zero date becomes null so layouts can show an empty cell.
        if (UtilDateTime.IsZeroDate(value))
            return null;

        return value;
    }

    /// <summary>
    /// Obtém a data se o valor for nulo devolve a ZeroDate
    /// </summary>
    /// <param name="value">Valor a converter</param>
    /// <returns></returns>
    public static DateTime GetDateAsNotNullable(DateTime? value)
    {
        if (value != null)
            return value.Value;

        // Null maps back to ZeroDateTime, the reverse of GetDateAsNullable.
        return UtilDateTime.ZeroDateTime;
    }

    #endregion
}
