/*
 * Wraps a ClockingModel2 so an edit dialog can bind to it. The entity is held by reference, so
 * every setter writes straight into it, and two list properties supply localized labels for the
 * direction and computation-type choices. Time fields are exposed as DateTime values for time
 * editing and are written back as only their time of day added to a fixed zero date. The integer
 * Day field is exposed as a bool.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingModels
{
    public class ClockingModelEditDialogModel
    {
        public IEnumerable<TypedValueLabelItem<ClockingDirectionType2>> ClockingDirections {get;set;} =
            UtilAppLocalization.GetEnumTranslationLabels(new []{ClockingDirectionType2.Undefined});

        public IEnumerable<TypedValueLabelItem<ClockingModelComputationType2>> ClockingModelComputationTypes {get;set;} =
            UtilAppLocalization.GetEnumTranslationLabels<ClockingModelComputationType2>();

        public ClockingModelEditDialogModel()
        {
            ClockingModel = new ClockingModel2();
        }

        public ClockingModelEditDialogModel(ClockingModel2 clockingModel)
        {
            ClockingModel = clockingModel;
        }

        /// <summary>
        /// Ids of zero or below count as unsaved; the grid gives new and copied rows negative ids,
        /// so those rows report as new.
        /// </summary>
        public bool IsNewEntity
        {
            get { return ClockingModel.Id <= 0; }
        }

        public ClockingModel2 ClockingModel {get;set;}
        
        public DateTime BeginAcceptanceIntervalValue
        {
            get { return DataModelHelper.GetDateForTimeEdit((DateTime?)ClockingModel.BeginAcceptanceInterval); }
            // Only TimeOfDay is kept. For example, a picker value carrying 08:30 on any date
            // stores ZeroDateTime plus 08:30, so stored times never carry the edited date.
            set { ClockingModel.BeginAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay); }
        }
        
        public DateTime EndAcceptanceIntervalValue
        {
            get { return DataModelHelper.GetDateForTimeEdit((DateTime?)ClockingModel.EndAcceptanceInterval); }
            set { ClockingModel.EndAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay); }
        }

        public DateTime ClockingTimeValue
        {
            get { return DataModelHelper.GetDateForTimeEdit((DateTime?)ClockingModel.ClockingTime); }
            set { ClockingModel.ClockingTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay); }
        }

        public bool DayValue
        {
            // Only exactly 1 reads as true. Writing stores 1 or 0, so any other stored value
            // becomes 0 once the flag is written back as false.
            get { return ClockingModel.Day == 1; }
            set { ClockingModel.Day = value ? 1 : 0; }
        }
    }
}
