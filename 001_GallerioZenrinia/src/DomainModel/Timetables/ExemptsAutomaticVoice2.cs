using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Representa la entidad de configuración de generación de concepto por exento.
/// </summary>
public class ExemptsAutomaticVoice2 : BaseEntity
{
    #region Properties
    
    /// <summary>
    /// Identificador del cronograma.
    /// </summary>
    public long IdTimetable { get; set; }

    /// <summary>
    /// Obtiene o establece el cronograma.
    /// </summary>
    public virtual Timetable2 Timetable { get; set; } = null!;

    /// <summary>
    /// Obtiene o establece el tiempo de aplicación de la generación.
    /// </summary>
    public int QuantityTime { get; set; }

    /// <summary>
    /// Obtiene o establece el identificador del concepto a generar.
    /// </summary>
    public long IdVoiceToGenerate { get; set; }

    /// <summary>
    /// Obtiene o establece el concepto a generar.
    /// </summary>
    public virtual BaseVoice2 VoiceToGenerate { get; set; } = null!;

    /// <summary>
    /// Recupera o establece si debe generarse el concepto en una jornada con justificaciones.
    /// </summary>
    public bool GenerateOnJustifiedDays { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Obtiene el tiempo de aplicación de la generación automática por cumplimiento de total de tiempo.
    /// </summary>
    /// <returns>El tiempo como objeto <see cref="TimeSpan"/>.</returns>
    public TimeSpan GetQuantityTime()
    {
        // QuantityTime is stored in whole minutes.
        return TimeSpan.FromMinutes(QuantityTime);
    }

    /// <summary>
    /// Establece el tiempo de aplicación de la generación automática por cumplimiento de total de tiempo.
    /// </summary>
    /// <param name="time">El tiempo.</param>
    public void SetQuantityTime(TimeSpan time)
    {
        // Fractional minutes are truncated toward zero. For example, 90 min 40 s is stored as 90.
        QuantityTime = (int)time.TotalMinutes;
    }
    
    #endregion
}
