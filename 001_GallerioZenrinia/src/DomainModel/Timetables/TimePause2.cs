using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Representa la entidad de pausas de tiempo de un cronograma.
/// </summary>
public class TimePause2 : BaseEntity
{
    #region Constructores

    /// <summary>
    /// Por defecto creará una instancia de pausa automática de fichaje.
    /// </summary>
    public TimePause2()
    {
        Description = string.Empty;
        // The default is an automatic pause with clockings, where only the unjustified overflow is
        // handled.
        OverflowManagementType = PauseOverflowManagementType2.OnlyOverflowNotJustified;
        PauseType = TimePauseType2.AutomaticWithClockings;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Recupera o establece la descripción de la pausa.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Día al que aplica la pausa.
    /// </summary>
    public int Day { get; set; }
    
    /// <summary>
    /// Identificador del cronograma.
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Obtiene el cronograma.
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Identificador del concepto a asignar en caso que la pausa del quebrado.
    /// </summary>
    public long IdVoiceToGenerate { get; set; }

    /// <summary>
    /// Obtiene el concepto a asignar en caso que la pausa del quebrado.
    /// </summary>
    public virtual BaseVoice2 VoiceToGenerate { get; set; } = null!;

    /// <summary>
    /// Identificador del concepto a asignar en caso que se exceda la franja máxima de pausa.
    /// </summary>
    public long IdOverflowVoice { get; set; }

    /// <summary>
    /// Obtiene el concepto a asignar en caso que se exceda la franja máxima de pausa.
    /// </summary>
    public virtual BaseVoice2 OverflowVoice { get; set; } = null!;

    /// <summary>
    /// Recupera o establece el tiempo máximo.
    /// </summary>
    public int MaxTime { get; set; }

    /// <summary>
    /// Recupera o establece el tiempo mínimo.
    /// </summary>
    public int MinTime { get; set; }

    /// <summary>
    /// Recupera o establece el tipo de pausa.
    /// </summary>
    public PauseOverflowManagementType2 OverflowManagementType { get; set; }

    /// <summary>
    /// Recupera o establece el umbral de pausa con saldo a favor del empleado, para que no se descuente en el total de tiempo trabajado.
    /// </summary>
    public int PresenceThreshold { get; set; }

    /// <summary>
    /// Indica el inicio de la franja y los márgenes.
    /// </summary>
    private DateTime _beginTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Indica el inicio de la franja y los márgenes.
    /// </summary>
    public DateTime BeginTime
    {
        get => _beginTime;
        // Only the time of day is stored. The date is forced to the zero date.
        set => _beginTime = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Indica el final de la franja y los márgenes.
    /// </summary>
    private DateTime _endTime = UtilDateTime.ZeroDateTime;

    /// <summary>
    /// Indica el final de la franja y los márgenes.
    /// </summary>
    public DateTime EndTime
    {
        get => _endTime;
        // Only the time of day is stored.
        set => _endTime = UtilDateTime.SetDateToZeroDate(value);
    }

    /// <summary>
    /// Recupera o establece el tipo de definición de pausa.
    /// </summary>
    public TimePauseType2 PauseType { get; set; }

    /// <summary>
    /// Recupera o establece la tolerancia para descontar tiempo por pausa, con independencia del tiempo tomado, se esté en la franja.
    /// </summary>
    public int Tolerance { get; set; }

    #endregion

    #region Functions

    /// <summary>
    /// Obtiene el tiempo máximo.
    /// </summary>
    public TimeSpan GetMaxTime()
    {
        // MaxTime and MinTime are whole minutes.
        return TimeSpan.FromMinutes(MaxTime);
    }

    /// <summary>
    /// Establece el tiempo máximo.
    /// </summary>
    /// <param name="maxTime">Tiempo a establecer.</param>
    public void SetMaxTime(TimeSpan maxTime)
    {
        // Fractional minutes are truncated toward zero. For example, 29.9 minutes becomes 29.
        MaxTime = (int)maxTime.TotalMinutes;
    }

    /// <summary>
    /// Obtiene el tiempo mínimo.
    /// </summary>
    public TimeSpan GetMinTime()
    {
        return TimeSpan.FromMinutes(MinTime);
    }

    /// <summary>
    /// Establece el tiempo mínimo.
    /// </summary>
    /// <param name="minTime">Tiempo a establecer.</param>
    public void SetMinTime(TimeSpan minTime)
    {
        // The same truncation applies as for the maximum time.
        MinTime = (int)minTime.TotalMinutes;
    }

    #endregion
}
