using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;

/// <summary>
/// Modelo de edición para el dialogo de edición de <see cref="ExemptsAutomaticVoice2"/>.
/// </summary>
public class ExemptsAutomaticVoiceEditDialogModel
{
    #region Stored properties

    /// <summary>
    /// Votos existentes en la base de datos.
    /// </summary>
    private readonly IEnumerable<BaseVoice2> _baseVoices;

    #endregion


    #region Public properties

    /// <summary>
    /// Votos existentes en la base de datos.
    /// </summary>
    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Indica si estamos editando una entidad nueva o no.
    /// </summary>
    public bool IsNewEntity => ExemptsAutomaticVoice.Id <= 0;

    /// <summary>
    /// Entidad en edición.
    /// </summary>
    public ExemptsAutomaticVoice2 ExemptsAutomaticVoice { get; set; }

    /// <summary>
    /// El tipo de unidad al que pertenece el voto a generar del exento seleccionado.
    /// </summary>
    public VoiceUnitType2 SelectedVoiceUnitType
    {
        get
        {
            // SingleOrDefault throws if more than one base voice shares the selected Id.
            var voice = _baseVoices.Where(o => o.Id == ExemptsAutomaticVoice.IdVoiceToGenerate).SingleOrDefault();
            // With no match, for example when no voice is selected yet, the unit defaults to DAYS.
            return voice is not null ? voice.ComputingType: VoiceUnitType2.AsDays;
        }
    }

    /// <summary>
    /// El valor para el tiempo asociado al voto a generar en el exento seleccionado.
    /// </summary>
    public decimal QuantityTimeValue
    {
        get => ExemptsAutomaticVoice.QuantityTime;
        set
        {
            // The cast truncates toward zero, so 2.9 is stored as 2 and -1.5 as -1; values outside
            // the int range overflow.
            ExemptsAutomaticVoice.QuantityTime = (int) value;
        }
    }
    #endregion

    #region Constructors.

    /// <summary>
    /// Default constructor
    /// </summary>
    public ExemptsAutomaticVoiceEditDialogModel()
    {
        // The default instance only serves as a placeholder until Show replaces the model. It has
        // no base voices, so the unit type is DAYS.
        ExemptsAutomaticVoice = new ExemptsAutomaticVoice2();
        _baseVoices = Enumerable.Empty<BaseVoice2>();
    }

    /// <summary>
    /// Constructor with <see cref="ExemptsAutomaticVoice2"/>
    /// </summary>
    /// <param name="exemptsAutomaticVoice">Entidad a desglosar en el dialogo.</param>
    /// <param name="baseVoices">Votos existentes en BDD.</param>
    public ExemptsAutomaticVoiceEditDialogModel(ExemptsAutomaticVoice2 exemptsAutomaticVoice, IEnumerable<BaseVoice2> baseVoices)
    {
        // The entity is kept by reference, so form edits write directly into the object passed to
        // Show.
        ExemptsAutomaticVoice = exemptsAutomaticVoice;
        _baseVoices = baseVoices;
    }

    #endregion
}
