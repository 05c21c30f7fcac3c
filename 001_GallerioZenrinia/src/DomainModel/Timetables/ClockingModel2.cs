using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Modelo de fichaje
/// </summary>
public class ClockingModel2 : BaseEntity
{
    #region Constructores

    /// <summary>
    /// Por defecto la generación es obligatoria, y su dirección de entrada
    /// Dirección de entrada
    /// </summary>
    public ClockingModel2()
    {
        // A new model is a mandatory clock-in until the caller changes either value.
        ComputationType = ClockingModelComputationType2.Mandatory;
        ClockingDirection = ClockingDirectionType2.In;
    }
    
    #endregion
    
    #region Propiedades

    /// <summary>
    /// Identificador de BD
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Cronograma
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Día relativo
    /// </summary>
    public int Day { get; set; }

    /// <summary>
    /// Día de fichaje
    /// </summary>
    private DateTime _clockingTime = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Día de fichaje
    /// </summary>
    public DateTime ClockingTime
    {
        // Always carries the zero date from UtilDateTime, so only the time of day is meaningful.
        // The calendar offset lives in Day.
        get => _clockingTime;
        set
        {
            // Any date part in the value is replaced by the zero date, so two models with the same
            // hour compare equal whatever date they were built from.
            _clockingTime = UtilDateTime.SetDateToZeroDate(value);
        }
    }

    /// <summary>
    /// Intervalo de inicio de aceptación
    /// </summary>
    private DateTime _beginAcceptanceInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Intervalo de inicio de aceptación
    /// </summary>
    public DateTime BeginAcceptanceInterval
    {
        get => _beginAcceptanceInterval;
        set
        {
            // As with ClockingTime, only the time of day is kept.
            _beginAcceptanceInterval = UtilDateTime.SetDateToZeroDate(value);
        }
    }

    /// <summary>
    /// Intervalo de fin de aceptación
    /// </summary>
    private DateTime _endAcceptanceInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Intervalo de fin de aceptación
    /// </summary>
    public DateTime EndAcceptanceInterval
    {
        get => _endAcceptanceInterval;
        set
        {
            // As with ClockingTime, only the time of day is kept.
            _endAcceptanceInterval = UtilDateTime.SetDateToZeroDate(value);
        }
    }

    /// <summary>
    /// Tipo de generación
    /// </summary>
    public ClockingModelComputationType2 ComputationType { get; set; }

    /// <summary>
    /// Dirección del fichaje
    /// </summary>
    public ClockingDirectionType2 ClockingDirection { get; set; }
    
    #endregion

    #region Funciones

    /// <summary>
    /// Obtiene la hora del fichaje
    /// </summary>
    public TimeSpan GetClockingTime()
    {
        return ClockingTime.TimeOfDay;
    }

    /// <summary>
    /// Obtiene la fecha relativa del fichaje con respecto a la fecha indicada
    /// </summary>
    public DateTime GetDateTimeReportedOnDay(DateTime computingDate)
    {
        // Takes the midnight of the computing date so any time part in the argument is ignored.
        var retVal = computingDate.Date;
        retVal = retVal.Add(ClockingTime.TimeOfDay);
        // Day shifts the result relative to the computing date. For example, computing date 10
        // March, time 06:00 and Day 1 give 11 March 06:00.
        return retVal.AddDays(Day);
    }

    /// <summary>
    /// Establece la hora del fichaje
    /// </summary>
    public void SetClockingTime(TimeSpan time)
    {
        ClockingTime = UtilDateTime.ZeroDateTime.Add(time);
    }

    /// <summary>
    /// Obtiene la hora de inicio del intervalo de aceptación
    /// </summary>
    public TimeSpan GetBeginAcceptanceInterval()
    {
        return BeginAcceptanceInterval.TimeOfDay;
    }

    /// <summary>
    /// Calcula y devuelve el intervalo de aceptación que se reportaría en el intervalo de tiempo especificado
    /// </summary>
    /// <param name="onComputingDate">Fecha de cálculo</param>
    /// <returns>Devuelve el inicio de intervalo de aceptación</returns>
    public DateTime GetBeginAcceptanceIntervalReportedOnDay(DateTime onComputingDate)
    {
        var retVal = BeginAcceptanceInterval;
        // Unlike GetDateTimeReportedOnDay, the argument is not truncated to its date. A computing
        // date with a time part adds that time to the interval start.
        retVal = onComputingDate.Add(retVal.TimeOfDay);
        return retVal.AddDays(Day);
    }

    /// <summary>
    /// Establece la hora de inicio del intervalo de aceptación
    /// </summary>
    public void SetBeginAcceptanceInterval(TimeSpan time)
    {
        BeginAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(time);
    }

    /// <summary>
    /// Obtiene la hora de fin del intervalo de aceptación
    /// </summary>
    public TimeSpan GetEndAcceptanceInterval()
    {
        return EndAcceptanceInterval.TimeOfDay;
    }

    /// <summary>
    /// Calcula y devuelve el intervalo de aceptación que se reportaría en el intervalo de tiempo especificado
    /// </summary>
    /// <param name="onComputingDate">Fecha de cálculo</param>
    /// <returns>Devuelve el fin de intervalo de aceptación</returns>
    public DateTime GetEndAcceptanceIntervalReportedOnDay(DateTime onComputingDate)
    {
        var retVal = EndAcceptanceInterval;
        // As in the begin variant, any time part in onComputingDate is added as well.
        retVal = onComputingDate.Add(retVal.TimeOfDay);
        return retVal.AddDays(Day);
    }

    /// <summary>
    /// Establece la hora de fin del intervalo de aceptación
    /// </summary>
    public void SetEndAcceptanceInterval(TimeSpan time)
    {
        EndAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(time);
    }

    /// <summary>
    /// Indica si la hora indicada cumple con el intervalo de aceptación definido
    /// </summary>
    /// <param name="time">Hora a evaluar</param>
    /// <returns>Devuelve <c>true</c> si la hora cumple el intervalo de aceptación, <c>false</c> si no lo cumple</returns>
    public bool ContainsTime(TimeSpan time)
    {
        // When begin is not after end, the window lies within one day and both bounds are
        // inclusive.
        if (BeginAcceptanceInterval.TimeOfDay <= EndAcceptanceInterval.TimeOfDay)
        {
            return time >= BeginAcceptanceInterval.TimeOfDay && time <= EndAcceptanceInterval.TimeOfDay;
        }

        // Otherwise the window wraps past midnight. For example, 22:00 to 06:00 accepts 23:00 and
        // 05:00, but rejects 12:00.
        var dayBegin = BeginAcceptanceInterval.TimeOfDay;
        // The evening part ends at 23:59:00.
        var dayEnd = new TimeSpan(23, 59, 0);
        var nextDayBegin = new TimeSpan(0, 0, 0);
        var nextDayEnd = EndAcceptanceInterval.TimeOfDay;
        if (time >= dayBegin && time <= dayEnd) return true;
        return time >= nextDayBegin && time <= nextDayEnd;
    }

    #endregion
    
    #region Métodos 

    /// <summary>
    /// Representación como cadena de texto
    /// </summary>
    /// <returns>Devuelve la cadena de texto que representa, mediante una serie de caracteres, el objeto</returns>
    public override string ToString()
    {
        return string.Format("{0}: {1} < {2} < {3}",
            ClockingDirection == ClockingDirectionType2.In ? "->" : "<-",
            BeginAcceptanceInterval.ToShortTimeString(),
            ClockingTime.ToShortTimeString(),
            EndAcceptanceInterval.ToShortTimeString());
    }

    /// <summary>
    /// Empareja los fichajes de entrada con sus salidas correspondientes.
    /// </summary>
    /// <param name="items">Coleccionable de fichajes.</param>
    /// <returns>Los fichajes bien emparejados.</returns>
    public static List<Tuple<ClockingModel2, ClockingModel2>> PairEnterExitClockingModels(ICollection<ClockingModel2> items)
    {
        // Items are ordered by Day and then by time of day, and taken two by two: positions 0 and
        // 1, then 2 and 3, and so on.
        var retVal = new List<Tuple<ClockingModel2, ClockingModel2>>();
        ClockingModel2? model1 = null, model2 = null;
        var orderedItems = items.OrderBy(o => o.Day).ThenBy(o => o.ClockingTime).ToArray();

        // With an odd count, the last ordered item is never paired and is dropped.
        for (var i = 0; i < items.Count; i++)
        {
            if (i % 2 == 0)
            {
                model1 = orderedItems[i];
            }
            else
            {
                model2 = orderedItems[i];
                retVal.Add(new Tuple<ClockingModel2, ClockingModel2>(model1!, model2));
                model1 = null;
                model2 = null;
            }
        }

        // Keeps only pairs that run In then Out. A pair in the wrong direction is discarded rather
        // than re-paired, so one misplaced item can drop its neighbour too.
        retVal = retVal.Where(o => o.Item1 != null && o.Item2 != null &&
                                   o.Item1.ClockingDirection == ClockingDirectionType2.In &&
                                   o.Item2.ClockingDirection == ClockingDirectionType2.Out)
            .ToList();
        return retVal;
    }
    
    #endregion
}
