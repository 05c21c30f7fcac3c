/*
 * Backs an edit dialog for an AssignedTotalizer2. The constructor builds the localized choice
 * lists, a default entity, and a snapshot copy of that entity. The dialog binds to wrapper
 * properties that write through to AssignedTotalizerModel. The nullable date and id wrappers turn
 * the zero date or zero id into null and back. Each AsDays/AsHours pair exposes one stored
 * decimal, as a decimal or as a truncated int. Derived flags read the selected definition, found
 * by matching IdTotalizerDefinition against TotalizersDefinitions and taking the matching item's
 * Tag.
 */
using System.ComponentModel.DataAnnotations;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;


namespace Zenrinia.Spa.Model.Attendance.Totalizers;

public class AssignedTotalizerEditDialogModel
{
    public AssignedTotalizerEditDialogModel ()
    {
        // Labels are keyed by enum value so a chosen subset can be listed in a fixed order.
        // ToDictionary throws if two labels share a value, and each lookup below throws if its
        // value has no label.
        var periodicityTypes = UtilAppLocalization.GetEnumTranslationLabels<TotalizerPeriodicityType2> ()
            .ToDictionary (o => o.Value);

        // Only these five periodicity types are offered, in this order, regardless of the enum's
        // declaration order.
        TotalizerPeriodicityTypes = new[]
        {
            periodicityTypes[TotalizerPeriodicityType2.AccordingToAccruedComputation],
            periodicityTypes[TotalizerPeriodicityType2.Fixed],
            periodicityTypes[TotalizerPeriodicityType2.InitialDateYear],
            periodicityTypes[TotalizerPeriodicityType2.YearsPeriod],
            periodicityTypes[TotalizerPeriodicityType2.YearsPeriodRepeated]
        };

        var assignModes = UtilAppLocalization.GetEnumTranslationLabels<TotalizerAssignMode>()
            .ToDictionary (o => o.Value);

        // Same pattern for assign modes: three modes, in this order.
        TotalizerAssignModes = new[]
        {
            assignModes[TotalizerAssignMode.Assigned],
            assignModes[TotalizerAssignMode.Reassigned],
            assignModes[TotalizerAssignMode.Reevaluated]
        };

        // A new entity starts with zero dates, one period and InitialDateYear periodicity.
        AssignedTotalizerModel = new AssignedTotalizer2
        {
            BeginDate = UtilDateTime.ZeroDateTime,
            ExpiryDate = UtilDateTime.ZeroDateTime,
            ForcedStartComputingDate = UtilDateTime.ZeroDateTime,
            PeriodsNumber = 1,
            Periodicity = TotalizerPeriodicityType2.InitialDateYear,
        };

        // The snapshot is taken before any edit, and RequiredRenewalsModificationWarning reads it.
        // If AssignedTotalizerModel is later replaced but this property is not, the warning keeps
        // reading the copy of the default entity.
        AssignedTotalizerUnmodified = AssignedTotalizerModel.ShallowCopy ()!;
    }


    public IEnumerable<LongValueLabel> TotalizersDefinitions { get; set; } = Enumerable.Empty<LongValueLabel> ();

    public IEnumerable<TypedValueLabelItem<TotalizerPeriodicityType2>> TotalizerPeriodicityTypes { get; set; }

    /// <summary>
    /// Unlike the two lists built in the constructor, this list offers every expiry mode the
    /// localization helper returns.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<TotalizerExpiryMode2>> TotalizerExpiryModes { get; set; } =
        UtilAppLocalization.GetEnumTranslationLabels<TotalizerExpiryMode2> ();

    public IEnumerable<TypedValueLabelItem<TotalizerAssignMode>> TotalizerAssignModes { get; set; }


    public AssignedTotalizer2 AssignedTotalizerModel { get; set; }
    public AssignedTotalizer2 AssignedTotalizerUnmodified { get; set; }

    /// <summary>
    /// The getter shows any date IsEmptyDate reports as empty as null. The setter stores null as
    /// UtilDateTime.ZeroDateTime, so clearing the picker writes the zero date into the entity.
    /// </summary>
    public DateTime? BeginDate
    {
        get => UtilDateTime.IsEmptyDate (AssignedTotalizerModel.BeginDate) ? null : AssignedTotalizerModel.BeginDate;
        set => AssignedTotalizerModel.BeginDate = value ?? UtilDateTime.ZeroDateTime;
    }

    public DateTime? ExpiryDate
    {
        get => UtilDateTime.IsEmptyDate (AssignedTotalizerModel.ExpiryDate) ? null : AssignedTotalizerModel.ExpiryDate;
        set => AssignedTotalizerModel.ExpiryDate = value ?? UtilDateTime.ZeroDateTime;
    }

    public DateTime? ForcedStartComputingDate
    {
        get => UtilDateTime.IsEmptyDate (AssignedTotalizerModel.ForcedStartComputingDate)
            ? null
            : AssignedTotalizerModel.ForcedStartComputingDate;
        set => AssignedTotalizerModel.ForcedStartComputingDate = value ?? UtilDateTime.ZeroDateTime;
    }

    /// <summary>
    /// A zero id means no definition is selected; the getter and setter convert between 0 and null
    /// in both directions.
    /// </summary>
    public long? IdTotalizerDefinition
    {
        get => UtilNumber.NullIfZero (AssignedTotalizerModel.IdTotalizerDefinition);
        set => AssignedTotalizerModel.IdTotalizerDefinition = value ?? 0;
    }

    /// <summary>
    /// True only for a positive id; a negative id is neither new (see IsNewEntity) nor allowed to
    /// force expiry.
    /// </summary>
    public bool CanForceExpiry => AssignedTotalizerModel.Id > 0;

    public bool ForUpdate { get; set; }

    public bool CanAssignOverflowTotalizerDefinition { get; set; }

    public decimal InitialValueAsDays
    {
        get => AssignedTotalizerModel.InitialValue;
        set => AssignedTotalizerModel.InitialValue = value;
    }

    /// <summary>
    /// Hours view of the same field as InitialValueAsDays. The getter truncates toward zero, so 7.5
    /// reads as 7, and the setter stores a whole number. A stored value beyond the int range makes
    /// the getter throw OverflowException.
    /// </summary>
    public int InitialValueAsHours
    {
        get => (int)AssignedTotalizerModel.InitialValue;
        set => AssignedTotalizerModel.InitialValue = value;
    }

    public decimal InitialProportionedValueAsDays
    {
        get => AssignedTotalizerModel.InitialProportionedValue;
        set => AssignedTotalizerModel.InitialProportionedValue = value;
    }

    public int InitialProportionedValueAsHours
    {
        get => (int)AssignedTotalizerModel.InitialProportionedValue;
        set => AssignedTotalizerModel.InitialProportionedValue = value;
    }

    public decimal ForcedComputedValueAsDays
    {
        get => AssignedTotalizerModel.ForcedComputedValue;
        set => AssignedTotalizerModel.ForcedComputedValue = value;
    }

    public int ForcedComputedValueAsHours
    {
        get => (int)AssignedTotalizerModel.ForcedComputedValue;
        set => AssignedTotalizerModel.ForcedComputedValue = value;
    }

    public decimal MaximumValueAsDays
    {
        get => AssignedTotalizerModel.MaximumValue;
        set => AssignedTotalizerModel.MaximumValue = value;
    }

    public int MaximumValueAsHours
    {
        get => (int)AssignedTotalizerModel.MaximumValue;
        set => AssignedTotalizerModel.MaximumValue = value;
    }

    public decimal MinimumRemainingValueAsDays
    {
        get => AssignedTotalizerModel.MinimumRemainingValue;
        set => AssignedTotalizerModel.MinimumRemainingValue = value;
    }

    public int MinimumRemainingValueAsHours
    {
        get => (int)AssignedTotalizerModel.MinimumRemainingValue;
        set => AssignedTotalizerModel.MinimumRemainingValue = value;
    }

    /// <summary>
    /// This days/hours pair reads and writes ReportedValue; the other pairs follow the same
    /// truncating pattern on their own fields.
    /// </summary>
    public decimal PrecedingValueAsDays
    {
        get => AssignedTotalizerModel.ReportedValue;
        set => AssignedTotalizerModel.ReportedValue = value;
    }

    public int PrecedingValueAsHours
    {
        get => (int)AssignedTotalizerModel.ReportedValue;
        set => AssignedTotalizerModel.ReportedValue = value;
    }

    public bool EndDateRequired { get; set; }

    public bool IsNewEntity => AssignedTotalizerModel.Id == 0;

    public bool IsReadOnly { get; set; }

    /// <summary>
    /// False when no definition is selected, because the null-conditional gives null, which never
    /// equals AsDays.
    /// </summary>
    public bool UnitTypeDays => GetSelectedTotalizerDefinition ()?.UnitType == VoiceUnitType2.AsDays;

    /// <summary>
    /// Maximum value applies only to Month-accrued definitions and minimum remaining value only to
    /// DateAssigment ones. Both flags are false when nothing is selected.
    /// </summary>
    public bool CanSetMaximumValue => GetSelectedTotalizerDefinition ()?.AccruedComputationMode ==
                                      TotalizerAccruedComputationMode2.Month;

    public bool CanSetMinimumRemainingValue => GetSelectedTotalizerDefinition ()?.AccruedComputationMode ==
                                               TotalizerAccruedComputationMode2.DateAssigment;

    /// <summary>
    /// Reads the starting snapshot, not the current edits. True when the totalizer began with a
    /// non-empty expiry date and an expiry mode other than None.
    /// </summary>
    public bool RequiredRenewalsModificationWarning =>
        !UtilDateTime.IsEmptyDate (AssignedTotalizerUnmodified.ExpiryDate) &&
        AssignedTotalizerUnmodified.ExpiryMode != TotalizerExpiryMode2.None;


    public TotalizerAssignMode AssignMode { get; set; } = TotalizerAssignMode.Assigned;


    /// <summary>
    /// Returns null despite its non-nullable return type when no id is selected or no item matches
    /// it, which is why the callers here use ?. on the result.
    /// </summary>
    public TotalizerDefinition2 GetSelectedTotalizerDefinition () =>
        (TotalizerDefinition2?)TotalizersDefinitions.Where (
                o => o.Value == IdTotalizerDefinition)
            .FirstOrDefault ()?.Tag;

    /// <summary>
    /// Falls back to hours when no definition is selected.
    /// </summary>
    public VoiceUnitType2 GetSelectedTotalizerUnitType () =>
        GetSelectedTotalizerDefinition ()?.UnitType ?? VoiceUnitType2.AsHours;
}
