using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo de redondeo de horas extraordinarias
/// </summary>
public class OvertimeRoundingInterval2 : BaseEntity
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
    /// Inicio de intervalo
    /// </summary>
    private DateTime _beginInterval = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Inicio de intervalo
    /// </summary>
    public DateTime BeginInterval
    {
        get => _beginInterval;
        // Only the time of day is stored. The date is forced to the zero date.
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
        // Only the time of day is stored.
        set  => _endInterval = UtilDateTime.SetDateToZeroDate(value);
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
        // Unlike the clocking rounding rule, this class normalises TimeToBeAssigned to the zero
        // date.
        set => _timeToBeAssigned = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Tramo de redondeo
    /// </summary>
    public int RoundingInterval { get; set; }

    /// <summary>
    /// Indica si se realiza un redondeo por cada tramo horario aislado, considerando que cada horas extraordinarias
    /// realizada en el tramo espeificado es la mínima unidad que se ha de redondear.
    /// </summary>
    public bool RoundBySingleInterval { get; set; }
    
    /// <summary>
    /// Tolerancia
    /// </summary>
    public int Tolerance { get; set; }

    #endregion
}
