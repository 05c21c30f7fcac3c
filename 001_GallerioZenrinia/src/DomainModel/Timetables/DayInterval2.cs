using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo de jornada
/// </summary>
public class DayInterval2 : BaseEntity
{
    #region Properties
    
    /// <summary>
    /// Identificador de BD de Cronograma
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Cronograma
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Identificador de BD de CausaIntervalo
    /// </summary>
    public long IdTimeIntervalCausal { get; set; }

    /// <summary>
    /// Causa de intervalo
    /// </summary>
    public virtual BandCausal2 TimeIntervalCausal { get; set; } = null!;

    /// <summary>
    /// Inicio del intervalo
    /// </summary>
    private DateTime _beginInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Inicio del intervalo
    /// </summary>
    public DateTime BeginInterval
    {
        get => _beginInterval;
        // Only the time of day is stored. The date is forced to the zero date.
        set => _beginInterval = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Fin del intervalo
    /// </summary>
    private DateTime _endInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Fin del intervalo
    /// </summary>
    public DateTime EndInterval
    {
        get => _endInterval;
        // Only the time of day is stored, so comparisons with BeginInterval see times only.
        set => _endInterval = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Prioridad de totalización respecto al resto de intervalos
    /// </summary>
    public int PriorityForTotalTime { get; set; }

    #endregion
}
