using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Cronograma Sencillo
/// </summary>
public class SimpleTimetable2 : BaseEntity
{
    #region Constructores

    /// <summary>
    /// Crea una instancia de <see cref="SimpleTimetable2"/>.
    /// </summary>
    public SimpleTimetable2()
    {
        Name = string.Empty;
        Description = string.Empty;
        // These DateTime properties have plain setters, so unlike the entity classes, later
        // assignments keep whatever date they carry.
        LimitFromTime = UtilDateTime.ZeroDateTime;
        LimitToTime = UtilDateTime.ZeroDateTime;

        Interval1FromTime = UtilDateTime.ZeroDateTime;
        Interval1ToTime = UtilDateTime.ZeroDateTime;

        Interval2FromTime = UtilDateTime.ZeroDateTime;
        Interval2ToTime = UtilDateTime.ZeroDateTime;

        Interval1ElasticityBegin = UtilDateTime.ZeroDateTime;
        Interval1ElasticityEnd = UtilDateTime.ZeroDateTime;

        Interval2ElasticityBegin = UtilDateTime.ZeroDateTime;
        Interval2ElasticityEnd = UtilDateTime.ZeroDateTime;
    }

    #endregion
    #region Propiedades

    /// <summary>
    /// Id de grupo de empresas
    /// </summary>
    public long IdCompaniesGroup { get; set; }

    /// <summary>
    /// Obtiene el grupo de empresas para el que es válido el cronograma.
    /// </summary>
    public virtual CompaniesGroup2 CompaniesGroup { get; set; } = null!;

    /// <summary>
    /// Nombre del Cronograma
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Descripción del cronograma
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Si el cronograma es un cronograma especial de más de 24 horas
    /// </summary>
    public bool Beyond24Hours { get; set; }

    /// <summary>
    /// Desde la hora de Acceso vigilada
    /// </summary>
    public DateTime LimitFromTime { get; set; }

    /// <summary>
    /// Hasta la hora de Acceso vigilada
    /// </summary>
    public DateTime LimitToTime { get; set; }

    /// <summary>
    /// Del intervalo de 1 - Inicio del intervalo
    /// </summary>
    public DateTime Interval1FromTime { get; set; }

    /// <summary>
    /// Del intervalo de 1 - Fin del intervalo
    /// </summary>
    public DateTime Interval1ToTime { get; set; }

    /// <summary>
    /// Margen de inicio del intervalo de 1 en minutos
    /// </summary>
    public int Interval1MarginStart { get; set; }

    /// <summary>
    /// Margen de fin del intervalo de 1 en minutos
    /// </summary>
    public int Interval1MarginEnd { get; set; }

    /// <summary>
    /// Del Intervalo elasticidad 1 - Inicio de intervalo
    /// </summary>
    public DateTime Interval1ElasticityBegin { get; set; }

    /// <summary>
    /// Del Intervalo elasticidad 1 - Fin de intervalo
    /// </summary>
    public DateTime Interval1ElasticityEnd { get; set; }

    /// <summary>
    /// Del intervalo de 2 - Inicio del intervalo
    /// </summary>
    public DateTime Interval2FromTime { get; set; }

    /// <summary>
    /// Del intervalo de 2 - Fin del intervalo
    /// </summary>
    public DateTime Interval2ToTime { get; set; }

    /// <summary>
    /// Margen de inicio del intervalo de 2 en minutos
    /// </summary>
    public int Interval2MarginStart { get; set; }

    /// <summary>
    /// Margen de fin del intervalo de 2 en minutos
    /// </summary>
    public int Interval2MarginEnd { get; set; }

    /// <summary>
    /// Del Intervalo elasticidad 2 - Inicio de intervalo
    /// </summary>
    public DateTime Interval2ElasticityBegin { get; set; }

    /// <summary>
    /// Del Intervalo elasticidad 2 - Fin de intervalo
    /// </summary>
    public DateTime Interval2ElasticityEnd { get; set; }

    /// <summary>
    /// Identificador de BD de la causa de ordinario
    /// </summary>
    public long IdOrdinaryCausal { get; set; }

    /// <summary>
    /// Máximo de ordinario
    /// </summary>
    public int OrdinaryMax { get; set; }

    /// <summary>
    /// Ientificador de BD de la causa de Extra 1
    /// </summary>
    public long IdOvertime1Causal { get; set; }

    /// <summary>
    /// Máximo de extra 1
    /// </summary>
    public int Overtime1Max { get; set; }

    /// <summary>
    /// Identificador de BD de la causa de Extra 2
    /// </summary>
    public long IdOvertime2Causal { get; set; }

    /// <summary>
    /// Máximo de extra 2
    /// </summary>
    public int Overtime2Max { get; set; }

    /// <summary>
    /// Identificador de BD de la causa de Extra 3
    /// </summary>
    public long IdOvertime3Causal { get; set; }

    /// <summary>
    /// Identificador de BD de la causa de Falta
    /// </summary>
    public long IdAbsenceCausal { get; set; }

    /// <summary>
    /// Redondeo de fichajes de entrada en minutos
    /// </summary>
    public int RoundingClockingIn { get; set; }

    /// <summary>
    /// Redondeo de fichajes de salida en minutos
    /// </summary>
    public int RoundingClockingOut { get; set; }

    /// <summary>
    /// Redondeo de horas extra en minutos
    /// </summary>
    public int RoundingOvertime { get; set; }

    /// <summary>
    /// Indica si la regla de redondeo de overtime se establece por cada tramo de jornada (<c>true</c>) o es global
    /// al día, contado el tiempo total realizado (<c>false</c>).
    /// </summary>
    public bool RoundingOvertimePerInterval { get; set; }

    /// <summary>
    /// Redondeo de faltas en minutos
    /// </summary>
    public int RoundingAbsence { get; set; }

    /// <summary>
    /// Tiempo de pausa de comida en minutos
    /// </summary>
    public int PauseTime { get; set; }

    /// <summary>
    /// Tipo de pausa de comida. Automática o Manual
    /// </summary>
    public SimplePauseType2 PauseType { get; set; }

    /// <summary>
    /// Identificador de BD del cronograma generado
    /// </summary>
    public long IdGeneratedTimetable { get; set; }

    /// <summary>
    /// Cronograma generado
    /// </summary>
    public virtual Timetable2 GeneratedTimetable { get; set; } = null!;

    /// <summary>
    /// Flexibilidad de entrada de las franjas horarias en minutos
    /// </summary>
    public int Interval1FlexibilityStart { get; set; }

    /// <summary>
    /// Flexibilidad de salida en las franjas horarias en minutos
    /// </summary>
    public int Interval1FlexibilityEnd { get; set; }

    /// <summary>
    /// Flexibilidad de entrada de las franjas horarias en minutos
    /// </summary>
    public int Interval2FlexibilityStart { get; set; }

    /// <summary>
    /// Flexibilidad de salida en las franjas horarias en minutos
    /// </summary>
    public int Interval2FlexibilityEnd { get; set; }

    #endregion

    #region Funciones
    /// <summary>
    /// Indica si en esta configuración esta definido el intervalo 1
    /// </summary>
    public bool IsInterval1Defined()
    {
        // An interval counts as defined only when its bounds differ and its end is not at 00:00.
        // This means an interval ending exactly at midnight reads as undefined.
        if (Interval1FromTime != Interval1ToTime)
        {
            // Only the time of day of the end is checked here. The inequality test above compares
            // full DateTime values, dates included.
            return Interval1ToTime.TimeOfDay.TotalMinutes > 0;
        }
        return false;
    }

    /// <summary>
    /// Indica si en esta configuración esta definido el intervalo 2
    /// </summary>
    public bool IsInterval2Defined()
    {
        if (Interval2FromTime != Interval2ToTime)
        {
            return Interval2ToTime.TimeOfDay.TotalMinutes > 0;
        }
        return false;
    }

    /// <summary>
    /// Indica si en esta configuración esta definida la elasticidad 1
    /// </summary>
    public bool IsInterval1ElasticityDefined()
    {
        if (Interval1ElasticityBegin != Interval1ElasticityEnd)
        {
            // Same rule as the intervals: the bounds must differ and the end must be after 00:00.
            return Interval1ElasticityEnd.TimeOfDay.TotalMinutes > 0;
        }
        return false;
    }

    /// <summary>
    /// Indica si en esta configuración esta definida la elasticidad 2
    /// </summary>
    public bool IsInterval2ElasticityDefined()
    {
        if (Interval2ElasticityBegin != Interval2ElasticityEnd)
        {
            return Interval2ElasticityEnd.TimeOfDay.TotalMinutes > 0;
        }
        return false;
    }
    #endregion
}
