/*
 * Code-behind for one calendar row: it reads and sets the selected day through the shared cascade
 * data, builds a key for each employee's shift cell, and builds the day cell's label, Sunday and
 * holiday flags, and a list of uncovered periods.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts
{
    public partial class DayRow : ComponentBase
    {
        [CascadingParameter] private PlanningDashboardCascadeData CascadeData { get; set; } = new();

        [Parameter] public DateTime Date { get; set; }

        private bool IsSelected => CascadeData.DaySelected == Date;

        private void HandleDayRowClicked()
        {
            CascadeData.SelectDayRow(Date);
        }

        private string GetShiftCellKey(long idEmployee)
        {
            // The key changes when the date, employee, unit, simulation (0 when null) or load
            // cycle changes.
            var key =
                $"{Date:d}-{idEmployee}-{CascadeData.IdPlanningUnit}-{CascadeData.IdPlanningSimulation ?? 0}-{CascadeData.LoadCycleId}";
            return key;
        }

        private DayCellInfo GetDayCellInfo()
        {
            // Planning data must already be loaded. Matching is on the calendar date of each
            // shift's start.
            var anomalousShifts = CascadeData.PlanningData!.AnomalousShifts.Where(o => o.FromDateTime.Date == Date)
                .ToArray();
            string? description = null;
            if (anomalousShifts.Length > 0)
            {
                foreach (var anomalousShift in anomalousShifts)
                {
                    // Each period adds a line such as "08:00 - 10:00\r\n", and the label is placed
                    // in front below. With no matches, description stays null.
                    description += $"{anomalousShift.FromDateTime:HH:mm} - {anomalousShift.ToDateTime:HH:mm}\r\n";
                }

                description = AppStrings.Commons_UncoveredShifts + ":\r\n" + description;
            }

            var dayCellInfo = new DayCellInfo($"{Date:dd dddd}", Date.DayOfWeek == DayOfWeek.Sunday,
                CascadeData.HolidayDates.Contains(Date), description, anomalousShifts.Length);
            return dayCellInfo;
        }
    }
}
