using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Representa un interválo de total de tiempo para tratar en una jornada en concreto.
/// </summary>
public class DailyTotalTimeInterval2 : BaseEntity
{
    #region Properties
    
    /// <summary>
    /// Identificador del cronograma.
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Obtiene o establece el cronograma asociado.
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;
    
    /// <summary>
    /// Identificador de causa de interval de tiempo.
    /// </summary>
    public long IdTimeIntervalCausal { get; set; }

    /// <summary>
    /// Obtiene o establece la causa de interval de tiempo.
    /// </summary>
    public virtual BandCausal2 TimeIntervalCausal { get; set; } = null!;

    /// <summary>
    /// Inicio de intervalo.
    /// </summary>
    private DateTime _beginInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Obtiene o establece el inicio de intervalo.
    /// </summary>
    public DateTime BeginInterval
    {
        get => _beginInterval;
        // Only the time of day is kept. The date is forced to the zero date.
        set => _beginInterval = UtilDateTime.SetDateToZeroDate(value);
    }
    
    /// <summary>
    /// Fin de intervalo.
    /// </summary>
    private DateTime _endInterval = UtilDateTime.ZeroDateTime;
    
    /// <summary>
    /// Obtiene o establece el fin de intervalo.
    /// </summary>
    public DateTime EndInterval
    {
        get => _endInterval;
        // Only the time of day is kept, so an interval ending after midnight has an end earlier
        // than its begin.
        set => _endInterval = UtilDateTime.SetDateToZeroDate(value);
    }

    #endregion

    #region Methods
    
    /// <summary>
    /// Representación como cadena de texto.
    /// </summary>
    /// <returns>Devuelve la cadena de texto que representa, mediante una serie de caracteres, el objeto.</returns>
    public override string ToString()
    {
        // With the G format, the zero date shows in the output along with the times.
        return string.Format("{0:G} - {1:G}", BeginInterval, EndInterval);
    }
    
    #endregion
}
