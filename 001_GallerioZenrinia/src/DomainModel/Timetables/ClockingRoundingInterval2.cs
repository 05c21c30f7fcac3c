using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo de redondeo de fichajes
/// </summary>
public class ClockingRoundingInterval2 : BaseEntity
{
    #region Constructores
    
    /// <summary>
    /// Intervalo de redondeo por defecto
    /// </summary>
    public ClockingRoundingInterval2()
    {
        // The default is a clock-in rule with Defect rounding and every time at the zero date.
        RoundingType = ClockingRoundingType2.Defect;
        ClockingDirection = ClockingDirectionType2.In;
        BeginInterval = UtilDateTime.ZeroDateTime;
        EndInterval = UtilDateTime.ZeroDateTime;
        TimeToBeAssigned = UtilDateTime.ZeroDateTime;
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
    /// Tipo Inicio de intervalo
    /// </summary>
    private DateTime _beginInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Tipo Inicio de intervalo
    /// </summary>
    public DateTime BeginInterval
    {
        get => _beginInterval;
        // Only the time of day is stored. The date is forced to the zero date.
        set => _beginInterval =
            UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Tipo fin de intervalo
    /// </summary>
    private DateTime _endInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Tipo fin de intervalo
    /// </summary>
    public DateTime EndInterval
    {
        get => _endInterval;
        // Only the time of day is stored, as in BeginInterval.
        set  => _endInterval = UtilDateTime.SetDateToZeroDate(value);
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

    /// <summary>
    /// Representa la dirección del fichaje que genera esta regla.
    /// </summary>
    public ClockingDirectionType2 ClockingDirection { get; set; }
    #endregion

    #region Funciones

    /// <summary>
    /// Obtiene la hora de inicio del intervalo
    /// </summary>
    public TimeSpan GetBeginInterval()
    {
        return BeginInterval.TimeOfDay;
    }

    /// <summary>
    /// Establece la hora de inicio del intervalo
    /// </summary>
    public void SetBeginInterval(TimeSpan time)
    {
        BeginInterval = UtilDateTime.ZeroDateTime.Add(time);
    }

    /// <summary>
    /// Obtiene la hora de fin del intervalo
    /// </summary>
    public TimeSpan GetEndInterval()
    {
        return EndInterval.TimeOfDay;
    }

    /// <summary>
    /// Establece la hora de fin del intervalo
    /// </summary>
    public void SetEndInterval(TimeSpan time)
    {
        EndInterval = UtilDateTime.ZeroDateTime.Add(time);
    }
    
    #endregion
}
