/*
 * Holds the state behind the clocking-causal edit dialog: the entity being edited, plus the
 * base-voice and reclassification-schema options it can pick from. The derived properties read the
 * entity each time they are used, so they always match its current values. Setting the causal type
 * through CausalTypeValue also clears the fields that the new type does not use. This keeps the
 * entity from carrying references left over from the previous type.
 */
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;

public class ClockingCausalEditDialogModel
{
    /// <summary>
    /// Starts with an empty new entity and empty option lists, so bindings do not begin with null
    /// collections.
    /// </summary>
    public ClockingCausalEditDialogModel()
    {
        ClockingCausal = new ClockingCausal2();
        BaseVoices = Enumerable.Empty<LongValueLabel>();
        ReclassificationSchemas = Enumerable.Empty<LongValueLabel>();
    }

    public ClockingCausalEditDialogModel(ClockingCausal2 clockingCausal,
        IEnumerable<LongValueLabel> baseVoices,
        IEnumerable<LongValueLabel> reclassificationSchemas)
    {
        ClockingCausal = clockingCausal;
        BaseVoices = baseVoices;
        ReclassificationSchemas = reclassificationSchemas;
    }

    public ClockingCausal2 ClockingCausal { get; init; }

    /// <summary>
    /// An Id of 0 is treated as an entity that has not been persisted yet.
    /// </summary>
    public bool IsNewEntity => ClockingCausal.Id == 0;

    public bool RequireReclassificationSchema => ClockingCausal.CausalType == ClockingCausalType2.Reclassification;

    /// <summary>
    /// Finds the option whose Value equals IdBaseVoice and casts its Tag to BaseVoice2 to read
    /// ComputingType. If nothing matches, it falls back to Numeric, for example when IdBaseVoice is
    /// 0 after a type change. SingleOrDefault throws if two options share the same Value, and the
    /// cast throws if Tag is not a BaseVoice2.
    /// </summary>
    public VoiceUnitType2 BaseVoiceType =>
        BaseVoices.Where(o => o.Value == ClockingCausal.IdBaseVoice)
            .Select(o => (BaseVoice2)o.Tag)
            .SingleOrDefault()?.ComputingType ?? VoiceUnitType2.Numeric;

    public IEnumerable<LongValueLabel> BaseVoices { get; set; }

    public IEnumerable<LongValueLabel> ReclassificationSchemas { get; set; }

    public IEnumerable<TypedValueLabelItem<ClockingCausalType2>> ClockingCausalTypes { get; set; } =
        UtilAppLocalization.GetEnumTranslationLabels<ClockingCausalType2>();

    public ClockingCausalType2 CausalTypeValue
    {
        get => ClockingCausal.CausalType;
        set
        {
            // Re-selecting the current type returns here, so the fields below are not wiped.
            if (ClockingCausal.CausalType == value)
            {
                return;
            }

            ClockingCausal.CausalType = value;

            switch (ClockingCausal.CausalType)
            {
                // Reclassification uses the schema only, so the base voice and the parameters are
                // both cleared.
                case ClockingCausalType2.Reclassification:
                    ClockingCausal.IdBaseVoice = 0;
                    ClockingCausal.Parameters = string.Empty;
                    break;
                // Only the base voice is dropped; the schema and parameters keep their values.
                case ClockingCausalType2.JustifyFullInterval:
                    ClockingCausal.IdBaseVoice = 0;
                    break;
                // These types keep the base voice and drop the
                // reclassification schema and parameters.
                case ClockingCausalType2.GenerateVoice:
                case ClockingCausalType2.GenerateVoiceFixedValue:
                    ClockingCausal.IdReclassificationSchema = 0;
                    ClockingCausal.Parameters = string.Empty;
                    break;
                // Any other type leaves every field as it was.
                default:
                    break;
            }
        }
    }
}
