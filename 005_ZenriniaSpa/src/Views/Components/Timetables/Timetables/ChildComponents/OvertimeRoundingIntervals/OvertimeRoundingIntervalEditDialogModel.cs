/*
 * Wraps one overtime rounding interval for the edit dialog and converts between how the entity
 * stores values and how the editors expect them. Begin and end times are stored as a time of day
 * on the zero date. Time to be assigned is stored as a DateTime but edited as whole minutes. Edits
 * write straight into the wrapped entity instance. The validator class beside it defines no rules
 * in its constructor.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervals;

//Model used in overtime rounding interval edit form.
public class OvertimeRoundingIntervalEditDialogModel
{
    /// <summary>
    /// Built again for each model instance, so each opening of the dialog gets its own translated
    /// list.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<ClockingRoundingType2>> RoundingTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingRoundingType2>();

    public OvertimeRoundingIntervalEditDialogModel()
    {
        OvertimeRoundingInterval = new();
    }

    public OvertimeRoundingIntervalEditDialogModel(OvertimeRoundingInterval2 overtimeRoundingInterval)
    {
        // The reference is stored rather than copied, so every setter below changes the caller's
        // object.
        OvertimeRoundingInterval = overtimeRoundingInterval;
    }

    #region =============== [Computed properties] ================================

    //Returns whether this is a new entity or an existing one.
    public bool IsNewEntity => OvertimeRoundingInterval.Id <= 0;

    #endregion

    #region =============== [Original data] ======================================

    public OvertimeRoundingInterval2 OvertimeRoundingInterval { get; set; }

    #endregion

    /// <summary>
    /// The getter gets the DateTime shown in the time picker from DataModelHelper.
    /// </summary>
    public DateTime BeginIntervalValue
    {
        get
        {
            return DataModelHelper.GetDateForTimeEdit(OvertimeRoundingInterval.BeginInterval);
        }
        set
        {
            // Any incoming date is dropped; a picker value at 14:30 on any day is stored as the
            // zero date plus 14:30.
            OvertimeRoundingInterval.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }

    public DateTime EndIntervalValue
    {
        get
        {
            return DataModelHelper.GetDateForTimeEdit(OvertimeRoundingInterval.EndInterval);
        }
        set
        {
            // Same rule as BeginIntervalValue: only the time of day is kept.
            OvertimeRoundingInterval.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }

    public int TimeToBeAssignedValue
    {
        get
        {
            // Exposes the stored DateTime as an int minute count for AsDayTimeInput, and the
            // setter converts it back the other way.
            return DataModelHelper.TimeMinutesFromDateTime(OvertimeRoundingInterval.TimeToBeAssigned);
        }
        set
        {
            OvertimeRoundingInterval.TimeToBeAssigned = DataModelHelper.TimeMinutesToDateTime(value);
        }
    }
}

//Validator for OvertimeRoundingIntervalEditDialogModel.
public class OvertimeRoundingIntervalEditDialogModelValidator : AbstractValidator<OvertimeRoundingIntervalEditDialogModel>
{
    public OvertimeRoundingIntervalEditDialogModelValidator()
    {

    }
}
