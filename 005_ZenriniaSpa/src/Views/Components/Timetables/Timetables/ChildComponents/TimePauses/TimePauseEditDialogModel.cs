/*
 * Wraps a TimePause2 for the edit dialog. It holds the option lists for the drop-downs and combo
 * boxes. It also exposes converting properties, so pickers edit DateTime and bool values while the
 * pause keeps its own representation. Reads and writes pass straight through to the wrapped
 * instance.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.TimePauses
{
    public class TimePauseEditDialogModel
    {
        public IEnumerable<TypedValueLabelItem<PauseOverflowManagementType2>> PauseOverflowManagementTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<PauseOverflowManagementType2>();
        public IEnumerable<TypedValueLabelItem<TimePauseType2>> PauseTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<TimePauseType2>();
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        public TimePauseEditDialogModel()
        {
            TimePause = new TimePause2();
        }

        public TimePauseEditDialogModel(TimePause2 timePause)
        {
            TimePause = timePause;
        }

        /// <summary>
        /// Any Id of zero or below counts as not yet saved.
        /// </summary>
        public bool IsNewEntity => TimePause.Id <= 0;

        public TimePause2 TimePause { get; set; }

        public DateTime BeginTimeValue
        {
            get => DataModelHelper.GetDateForTimeEdit(TimePause.BeginTime);
            // Only the time of day is kept. A pick of 12:30 on any date stores
            // UtilDateTime.ZeroDateTime plus 12:30, so the picked date never reaches the pause.
            set => TimePause.BeginTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        public DateTime EndTimeValue
        {
            get => DataModelHelper.GetDateForTimeEdit(TimePause.EndTime);
            set => TimePause.EndTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        public bool DayValue
        {
            get => TimePause.Day == 1;
            // Day is stored as an int, and only 1 reads as checked. Any other stored value shows
            // as unchecked and becomes 0 if the box is written back unchecked.
            set => TimePause.Day = value ? 1 : 0;
        }
    }

    public class TimePauseEditDialogModelValidator : AbstractValidator<TimePauseEditDialogModel>
    {
        public TimePauseEditDialogModelValidator()
        {
        }
    }
}
