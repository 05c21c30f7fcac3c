using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingRoundingIntervals
{
    /// <summary>
    /// Model for Dialog ClockingRoundingInterval
    /// </summary>
    public class ClockingRoundingIntervalEditDialogModel
    {
        /// <summary>
        /// A blank interval keeps the model usable before Show supplies a real one.
        /// </summary>
        public ClockingRoundingIntervalEditDialogModel()
        {
            ClockingRoundingInterval = new ClockingRoundingInterval2();
        }

        public ClockingRoundingIntervalEditDialogModel(ClockingRoundingInterval2 clockingRoundingInterval)
        {
            ClockingRoundingInterval = clockingRoundingInterval;
        }


        /// <summary>
        /// Indica si es una entidad nueva, el ID es inferior o igual a 0
        /// </summary>
        public bool IsNewEntity => ClockingRoundingInterval.Id <= 0;
        /// <summary>
        /// ClockingRoundingInterval de edición
        /// </summary>
        public ClockingRoundingInterval2 ClockingRoundingInterval { get; set; }
        /// <summary>
        /// Lista items de tipo de fichaje
        /// </summary>
        public IEnumerable<TypedValueLabelItem<ClockingDirectionType2>> ClockingDirections { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingDirectionType2>();
        /// <summary>
        /// Lista items de tipo de redondeo
        /// </summary>
        public IEnumerable<TypedValueLabelItem<ClockingRoundingType2>> RoundingTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingRoundingType2>();
        /// <summary>
        /// Hora de inicio del intervalo
        /// </summary>
        public DateTime BeginIntervalValue
        {
            get => DataModelHelper.GetDateForTimeEdit(ClockingRoundingInterval.BeginInterval);
            // Only the time of day from the picker is kept, placed on the base date, so a picked
            // date never leaks into the stored value; 08:15 on any day is stored as 08:15 on that
            // base date.
            set => ClockingRoundingInterval.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        /// <summary>
        /// Hora de finalización del intervalo
        /// </summary>
        public DateTime EndIntervalValue
        {
            get => DataModelHelper.GetDateForTimeEdit(ClockingRoundingInterval.EndInterval);
            set => ClockingRoundingInterval.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        /// <summary>
        /// Tiempo que se le asigna a un fichaje
        /// </summary>
        public int TimeToBeAssignedValue
        {
            get => DataModelHelper.TimeMinutesFromDateTime(ClockingRoundingInterval.TimeToBeAssigned);
            set => ClockingRoundingInterval.TimeToBeAssigned = DataModelHelper.TimeMinutesToDateTime(value);
        }
    }
}
