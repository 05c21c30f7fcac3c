/*
 * Holds one candidate employee's figures for the repair grid: contract and planned minutes for the
 * period, plus planned minutes for each week. Assigning or removing a shift adds or subtracts its
 * base duration from both the period total and the week that contains the shift's start date. A
 * week check compares the weekly contract with the minutes already planned in that week. A table
 * descriptor sets which fields the grid shows and orders rows by rank.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Spa.Rpc.Planning.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using System.Numerics;
using Zenrinia.Commons.Util;
using System.ComponentModel.DataAnnotations;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies
{
    public class ShiftCandidateEmployeeRow
    {
        public long Id { get; set; }
        public int Order { get; set; }
        public Employee2 Employee { get; set; } = new();
        public int DistanceKm { get; set; }
        public string Name { get; set; } = string.Empty;
        public string PlanningUnit { get; set; } = string.Empty;

        public int PlannedHoursMinutes { get; set; }

        /// <summary>
        /// Parallel to _weeks: entry i holds the minutes planned within the week range at
        /// _weeks[i].
        /// </summary>
        private readonly List<int> _weeksTimeMinutes = new();
        private readonly List<DateTimeRange> _weeks = new();

        /// <summary>
        /// Replaces both lists together. The counts may differ; AddWeekTime pads the minute list
        /// when needed.
        /// </summary>
        public void SetWeeksPlannedTime(IEnumerable<int> weeksTimeMinutes, IEnumerable<DateTimeRange> weeks)
        {
            _weeksTimeMinutes.Clear();
            _weeksTimeMinutes.AddRange(weeksTimeMinutes);

            _weeks.Clear();
            _weeks.AddRange(weeks);
        }

        public void AddPlannedShiftTime(AnomalousShiftRow shiftRow)
        {
            // The shift is charged to the week of its start date, so a shift that runs past
            // midnight counts only toward the day it starts.
            int minutes = shiftRow.GetShiftBaseDurationMinutes();
            PlannedHoursMinutes += minutes;
            AddOrRemoveFromWeek(minutes, shiftRow.PlannedShift.FromDateTime.Date);
        }

        public void RemovePlannedShiftTime(AnomalousShiftRow shiftRow)
        {
            int minutes = shiftRow.GetShiftBaseDurationMinutes();
            PlannedHoursMinutes -= minutes;
            AddOrRemoveFromWeek(minutes, shiftRow.PlannedShift.FromDateTime.Date, remove: true);
        }

        /// <summary>
        /// Returns -1 when no week contains the day; such a day is not charged to any week.
        /// </summary>
        private int GetWeekIndexForDate(DateTime day)
        {
           
            //Busca en cada semana si el diá espesificado pertenece a la misma.
            int result = -1;
            // Both ends of the range count as inside, and the first matching range is used, so a
            // day shared by two ranges goes to the earlier one.
            for (int i = 0; i < _weeks.Count; i++)
            {
                DateTimeRange week = _weeks[i];
                if (week.Start <= day && week.End >= day)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private void AddOrRemoveFromWeek(int minutes, DateTime day, bool remove = false)
        {
            // Normalizing to midnight lets a day that equals a week's End still match.
            day = day.Date;
            int w = GetWeekIndexForDate(day);
            if (w < 0)
            {
                // The caller has already changed the period total, so only the weekly figure is
                // skipped.
                return;
            }

            if (remove)
            {
                // Negating the minutes lets removal reuse the add path.
                minutes *= -1;
            }

            AddWeekTime(w, minutes); //si es negativo es resta
        }

        private void AddWeekTime(int weekIndex, int minutes)
        {
            // Pads with zeros when there are more weeks than recorded minute entries, so the index
            // is always valid.
            while (weekIndex >= _weeksTimeMinutes.Count)
            {
                _weeksTimeMinutes.Add(0);
            }
            _weeksTimeMinutes[weekIndex] += minutes;
        }


        /// <summary>
        /// Returns true when the shift's week is unknown or has no recorded minutes.
        /// </summary>
        public bool HasTimeForShiftInWeek(AnomalousShiftRow shiftRow)
        {
            bool hasTimeForShiftInWeek = true;
            int w = GetWeekIndexForDate(shiftRow.PlannedShift.FromDateTime.Date);

            if (w >= 0 && w < _weeksTimeMinutes.Count)
            {
                int timePlanned = _weeksTimeMinutes[w];
                // Compares the weekly contract, not the month-scaled ContractHoursMinutes. The
                // test is strict: with a contract of 2400, 1800 already planned and a 600-minute
                // shift, 600 > 600 is false.
                hasTimeForShiftInWeek = (Employee.ContractualHoursAsMinutes - timePlanned) > shiftRow.GetShiftBaseDurationMinutes();
            }

            return hasTimeForShiftInWeek;
        }

        public int ContractHoursMinutes { get; set; }
        
        //Horas de Contrato menos las planificadas
        public int HoursAvailableAsMinutes => ContractHoursMinutes - PlannedHoursMinutes;

        /// <summary>
        /// Descripción de las horas utilizadas y disponibles
        /// </summary>
        public string HoursUsedAvailable => FormatTime(TimeSpan.FromMinutes(PlannedHoursMinutes)) + "/" + FormatTime(TimeSpan.FromMinutes(ContractHoursMinutes));

        /// <summary>
        /// Whole hours print as a plain number, for example 1500 minutes gives "25" through
        /// TotalHours rather than the Hours component. Zero prints "0", and other values go to
        /// UtilFormat.Time.
        /// </summary>
        private static string FormatTime(TimeSpan time)
        {
            if (time == TimeSpan.Zero)
            {
                return "0";
            }

            if (time.Minutes == 0)
            {
                return ((int)time.TotalHours).ToString();
            }
            else
            {
                return UtilFormat.Time(time);
            }
        }

        public int HoursExcessAsMinutes { get; set; }

        /// <summary>
        /// Positive values get a "+" and all others a leading space, which keeps the text aligned.
        /// </summary>
        public string HoursExcessDescription => (HoursExcessAsMinutes > 0 ? "+" : " ") + UtilFormat.MinutesToHours60(HoursExcessAsMinutes, true);
    }


    /// <summary>
    /// Six fields are registered for the grid. The order is set for four of them, and the default
    /// sort uses the view model's rank.
    /// </summary>
    public class ShiftCandidateEmployeeRowDescriptor : TableDescriptor<ShiftCandidateEmployeeRow>
    {

        public ShiftCandidateEmployeeRowDescriptor() : base("ShiftCandidateEmployeeRow")
        {

        }


        protected override void BuildFieldDescriptors()
        {
            AddFields<ShiftCandidateEmployeeRow>(new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.Id)),
                new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.HoursUsedAvailable)),
                new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.Name)),
                new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.Order)),
                new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.DistanceKm)),
                new FieldDescriptor(nameof(ShiftCandidateEmployeeRow.PlanningUnit))
                );

            SetFieldsOrder(nameof(ShiftCandidateEmployeeRow.Order),
                nameof(ShiftCandidateEmployeeRow.Name),
                nameof(ShiftCandidateEmployeeRow.DistanceKm),
                nameof(ShiftCandidateEmployeeRow.HoursUsedAvailable));

           
            // Ascending Order reproduces the ranking computed in PopulateDataAsync, so the
            // best-ranked candidate is shown first.
            SetSortOrder(new FieldSort(nameof(ShiftCandidateEmployeeRow.Order), FieldSortMode.Ascending)); ;
        }
    }
}
