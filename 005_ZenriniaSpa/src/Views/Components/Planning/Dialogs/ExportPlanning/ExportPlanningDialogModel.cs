/*
 * Holds the export dialog's form state and the option lists it offers, and declares a
 * FluentValidation validator for it. The constructor that takes unit ids preselects next month and
 * finds the first Monday on or after the first day of that month.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

#pragma warning disable CA1416

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanning
{
    public class ExportPlanningDialogModel
    {
        public IEnumerable<LongValueLabel> PlanningSimulations { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// A fixed option list of month and week periods with their display labels.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<PlanningPeriodType>> PlanningPeriodTypes { get; set; } = new TypedValueLabelItem<PlanningPeriodType>[]
        {
            new (PlanningPeriodType.Month, AppStrings.Commons_Month),
            new (PlanningPeriodType.Week, AppStrings.Commons_Week)
        };

        public int WeeksToPlan { get; set; } = 1;

        public ExportPlanningDialogModel()
        {
            // Month and year stay at 0 and the unit list is empty; only the other constructor
            // picks default dates.
            IdPlanningUnits = Enumerable.Empty<long>();
        }

        public ExportPlanningDialogModel(IEnumerable<long> idPlanningUnits)
        {
            IdPlanningUnits = idPlanningUnits;

            var futureMonth = UtilDateTime.Today.AddMonths(1);
            MonthSelected = futureMonth.Month;
            YearSelected = futureMonth.Year;

            var currentMonthDate = UtilDateTime.Today;
            // This starts on the first day of next month, and the loop steps forward one day at a
            // time until it reaches a Monday, at most six steps; a month that starts on a
            // Wednesday gives the Monday five days later.
            var newFutureWeek = new DateTime(currentMonthDate.Year, currentMonthDate.Month, 1).AddMonths(1);

            while (newFutureWeek.DayOfWeek != DayOfWeek.Monday)
            {
                newFutureWeek = newFutureWeek.AddDays(1);
            }

            DayStartingWeek = newFutureWeek;
        }

        /// <summary>
        /// This is init-only, so the chosen planning units are fixed once the model is built.
        /// </summary>
        public IEnumerable<long> IdPlanningUnits { get; init; }

        public long? IdPlanningSimulation { get; set; }

        public int MonthSelected { get; set; }

        public int YearSelected { get; set; }

        public PlanningPeriodType PlanningPeriodTypeSelected { get; set; }

        public bool ExportExternalShifts { get; set; }

        public bool CreateAsProcessTask { get; set; }

        public DateTime DayStartingWeek { get; set; }
    }

    public class ExportPlanningDialogModelValidator : AbstractValidator<ExportPlanningDialogModel>
    {
        /// <summary>
        /// No rules are declared, so FluentValidation reports any model checked by this validator
        /// as valid.
        /// </summary>
        public ExportPlanningDialogModelValidator()
        {

        }
    }
}
