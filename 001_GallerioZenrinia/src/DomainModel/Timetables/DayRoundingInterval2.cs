using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo de redondeo de jornada
/// </summary>
public class DayRoundingInterval2 : BaseEntity
{
    #region Properties
    
    /// <summary>
    /// Identificador de BD
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Cronograma
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Inicio de intervalo
    /// </summary>
    private DateTime _beginInterval = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Inicio de intervalo
    /// </summary>
    public DateTime BeginInterval
    {
        get => _beginInterval;
        // Only the time of day is stored for the interval bounds.
        set => _beginInterval =
            UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Fin de intervalo
    /// </summary>
    private DateTime _endInterval = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Fin de intervalo
    /// </summary>
    public DateTime EndInterval
    {
        get => _endInterval;
        // Same normalisation as BeginInterval.
        set => _endInterval = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Tipo de redondeo
    /// </summary>
    public ClockingRoundingType2 RoundingType { get; set; }

    /// <summary>
    /// Tiempo a asignar
    /// </summary>
    public DateTime TimeToBeAssigned { get; set; }

    /// <summary>
    /// Tramo de redondeo
    /// </summary>
    public int RoundingInterval { get; set; }
    
    /// <summary>
    /// Tolerancia
    /// </summary>
    public int Tolerance { get; set; }
    #endregion
}
