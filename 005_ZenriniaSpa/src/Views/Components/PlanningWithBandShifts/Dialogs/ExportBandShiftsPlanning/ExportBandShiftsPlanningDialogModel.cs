/*
 * Holds the export dialog's inputs: the planning units to export, the simulation choices with the
 * selected one, and the target month and year. The id-taking constructor defaults the period to
 * the month after today.
 */
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.Dialogs.ExportBandShiftsPlanning;

public class ExportBandShiftsPlanningDialogModel {
    public IEnumerable<long> IdPlanningUnits { get; init; }

    public IEnumerable<LongValueLabel> PlanningSimulations { get; set; } = Enumerable.Empty<LongValueLabel>();
    public long? IdPlanningSimulation { get; set; }
    public int MonthSelected { get; set; }
    public int YearSelected { get; set; }

    public ExportBandShiftsPlanningDialogModel() {
        IdPlanningUnits = Enumerable.Empty<long>();
    }

    public ExportBandShiftsPlanningDialogModel(IEnumerable<long> idPlanningUnits) {
        IdPlanningUnits = idPlanningUnits;

        // Adding one month rolls over the year, so month 12 becomes month 1 of the following year.
        var todayPlusMonth = UtilDateTime.Today.AddMonths(1);
        MonthSelected = todayPlusMonth.Month;
        YearSelected = todayPlusMonth.Year;
    }
}
