using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Intervalo y tolerancia de un cronograma
/// </summary>
public class ElasticityInterval2 : BaseEntity
{
    #region Constructores

    /// <summary>
    /// Intervalo de elasticidad por defecto
    /// </summary>
    public ElasticityInterval2()
    {
        // A new interval only handles complete intervals until configured otherwise.
        IntervalType = ElasticityIntervalType2.OnlyCompleteIntervals;
    }
    
    #endregion
    
    #region Propiedades
    
    /// <summary>
    /// Identificador de BD de Cronograma
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Cronograma
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Inicio de intervalo
    /// </summary>
    private DateTime _beginTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Inicio de intervalo
    /// </summary>
    public DateTime BeginTime
    {
        get => _beginTime;
        // Only the time of day is stored. The date is forced to the zero date.
        set =>  _beginTime = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Fin de intervalo
    /// </summary>
    private DateTime _endTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Fin de intervalo
    /// </summary>
    public DateTime EndTime
    {
        get => _endTime;
        // Only the time of day is stored.
        set => _endTime = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Tipo de intervalo elasticidad
    /// </summary>
    public ElasticityIntervalType2 IntervalType { get; set; }

    /// <summary>
    /// Indica si se deben informar los anormales dentro del intervalo aunque no se lleven a cabo en el.
    /// </summary>
    public bool AlwaysReportAnomalousClockings { get; set; }

    #endregion
    
    #region Funciones

    /// <summary>
    /// Obtiene la hora de inicio del intervalo
    /// </summary>
    public TimeSpan GetBeginTime()
    {
        return BeginTime.TimeOfDay;
    }

    /// <summary>
    /// Establece la hora de inicio del intervalo
    /// </summary>
    public void SetBeginTime(TimeSpan time)
    {
        BeginTime = UtilDateTime.ZeroDateTime.Add(time);
    }

    /// <summary>
    /// Obtiene la hora de fin del intervalo
    /// </summary>
    public TimeSpan GetEndTime()
    {
        return EndTime.TimeOfDay;
    }

    /// <summary>
    /// Establece la hora de fin del intervalo
    /// </summary>
    public void SetEndTime(TimeSpan time)
    {
        EndTime = UtilDateTime.ZeroDateTime.Add(time);
    }
    
    #endregion
}
