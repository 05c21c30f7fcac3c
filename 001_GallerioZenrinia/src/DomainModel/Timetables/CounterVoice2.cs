using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Representa la entidad de configuración de usage de los contadores.
/// </summary>
public class CounterVoice2 : BaseEntity
{
    #region Properties
    
    /// <summary>
    /// Identificador del cronograma.
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Obtiene el cronograma.
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Recupera el tipo de concepto contador.
    /// </summary>
    public CounterVoiceType2 CounterVoiceType { get; set; }

    /// <summary>
    /// Recupera el identificador del contador a generar.
    /// </summary>
    public long IdVoiceToGenerate { get; set; }

    /// <summary>
    /// Recupera o establece el contador.
    /// </summary>
    public virtual BaseVoice2 VoiceToGenerate { get; set; } = null!;
    
    /// <summary>
    /// Indica si el inicio del intervalo de contadores es inclusivo.
    /// </summary>
    public bool IncludeBeginTimeInterval { get; set; }

    /// <summary>
    /// Indica si el fin del intervalo es inclusivo.
    /// </summary>
    public bool IncludeEndTimeInterval { get; set; }

    /// <summary>
    /// Indica el inicio del intervalo de tiempo de aceptación.
    /// </summary>
    private DateTime? _beginTime;

    /// <summary>
    /// Indica el inicio del intervalo de tiempo de aceptación.
    /// </summary>
    public DateTime? BeginTime
    {
        get => _beginTime;
        set
        {
            // Assigning null is ignored and keeps the previous value, so a begin time, once set,
            // cannot be cleared through this property.
            if (value != null) _beginTime = UtilDateTime.SetDateToZeroDate(value.Value);
        }
    }

    /// <summary>
    /// Indica el final del intervalo de tiempo de aceptación.
    /// </summary>
    private DateTime? _endTime;

    /// <summary>
    /// Indica el final del intervalo de tiempo de aceptación.
    /// </summary>
    public DateTime? EndTime
    {
        get => _endTime;
        set
        {
            // Same rule as BeginTime: null leaves the stored end time unchanged.
            if (value == null) return;
            _endTime = UtilDateTime.SetDateToZeroDate(value.Value);
        }
    }

    /// <summary>
    /// Indica el tipo de intervalo relativo a día que se aplica a fichaje.
    /// </summary>
    public CounterVoiceIntervalType2 IntervalType { get; set; }

    /// <summary>
    /// Recupera o establece datos de configuración.
    /// </summary>
    public string Configuration { get; set; } = null!;

    #endregion

    #region Functions

    /// <summary>
    /// Recupera la configuración como diccionario de valores simples.
    /// </summary>
    /// <returns>Los datos de configuración como diccionario de valores.</returns>
    public Dictionary<string, SimpleValue>? GetConfiguration()
    {
        // An empty or whitespace-only configuration yields null. Otherwise only the first
        // dictionary parsed from the XML is returned.
        return string.IsNullOrWhiteSpace(Configuration) ? null : UtilSimpleSerializer.DictionariesFromXml(Configuration).FirstOrDefault();
    }

    /// <summary>
    /// Determina si el actual contador posee un intervalo de tiempo de aceptación.
    /// </summary>
    /// <returns>True si posee el intervalo, false en caso contrario.</returns>
    public bool HasBeginEndInterval()
    {
        // A null bound and a bound at 00:00 both count as unset. There is an interval as soon as
        // either bound has a nonzero time.
        if ((BeginTime == null || (BeginTime.Value.TimeOfDay.TotalMinutes == 0)) &&
            (EndTime == null || (EndTime.Value.TimeOfDay.TotalMinutes == 0)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Obtiene el día de aplicación del intervalo inicio en función del tipo de intervalo del contador.
    /// </summary>
    /// <returns>El día, del jornada, de aplicación.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Si el tipo de intervalo no es conocido.</exception>
    public int GetBeginIntervalApplicationDay()
    {
        switch (IntervalType)
        {
            // Returns a day offset from the workday. PreviousInterval starts on the same day and,
            // per the end method, ends on the next one.
            case CounterVoiceIntervalType2.IntervalOnSameDay:
            case CounterVoiceIntervalType2.PreviousInterval:
                return 0;
            case CounterVoiceIntervalType2.IntervalOnNextDay:
                return 1;
            default:
                // Any enum value not listed here throws, so a new interval type must be added to
                // both methods.
                throw new ArgumentOutOfRangeException("Unknown counter interval type.");
        }
    }
    
    /// <summary>
    /// Obtiene el día de aplicación del intervalo fin en función del tipo de intervalo del contador.
    /// </summary>
    /// <returns>El día, del jornada, de aplicación.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Si el tipo de intervalo no es conocido.</exception>
    public int GetEndIntervalApplicationDay()
    {

        // This must stay consistent with GetBeginIntervalApplicationDay for each interval type.
        switch (IntervalType)
        {
            case CounterVoiceIntervalType2.IntervalOnSameDay:
                return 0;
            case CounterVoiceIntervalType2.IntervalOnNextDay:
            case CounterVoiceIntervalType2.PreviousInterval:
                return 1;
            default:
                throw new ArgumentOutOfRangeException("Unknown counter interval type.");
        }
    }
    
    #endregion
}
