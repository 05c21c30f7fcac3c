using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo de redondeo de horas extraordinarias por banda
/// </summary>
public class OvertimeRoundingIntervalBand2 : BaseEntity
{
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
    /// Inicio de hora extraordinarias
    /// </summary>
    private DateTime _beginTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Inicio de hora extraordinarias
    /// </summary>
    public DateTime BeginTime
    {
        get => _beginTime;
        // Each of the four bounds below keeps only its time of day.
        set => _beginTime = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Fin de hora extraordinarias
    /// </summary>
    private DateTime _endTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Fin de hora extraordinarias
    /// </summary>
    public DateTime EndTime
    {
        get => _endTime;
        set => _endTime = UtilDateTime.SetDateToZeroDate(value);
    }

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
        set =>_beginInterval = UtilDateTime.SetDateToZeroDate(value);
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
        set => _endInterval = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Tipo de redondeo
    /// </summary>
    public ClockingRoundingType2 RoundingType { get; set; }
    /// <summary>
    /// Tiempo a asignar
    /// </summary>
    private DateTime _timeToBeAssigned = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Tiempo a asignar
    /// </summary>
    public DateTime TimeToBeAssigned
    {
        get => _timeToBeAssigned;
        // This value is normalised to the zero date, like the bounds.
        set => _timeToBeAssigned = UtilDateTime.SetDateToZeroDate(value);
    }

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
