/*
 * Answers two questions about an employee's planning by searching three sources: saved planned
 * band shifts, the anomalous rows being repaired, and employees planned on previous days, keyed by
 * date. GetPlannedIdBandShift returns the shift band from the first source that has one for that
 * date. GetDatesPlannedFor merges the dates from all three sources. Callers fill the three
 * properties before querying.
 */
using Gallerio.Zenrinia.Dto.PlanningWithBandShifts;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;
public class PlannedBandShiftsCollection
{
    public long? GetPlannedIdBandShift(long idEmployee, DateTime date)
    {
        // Dates are compared with exact DateTime equality, so any time-of-day part must match.
        // SingleOrDefault throws if this source holds more than one entry for the employee on that
        // date.
        long? idShiftBand = PlannedBandShifts.Where(o => o.IdEmployee == idEmployee && o.DayDate == date).Select(o => o.IdShiftBand).SingleOrDefault();
        if (idShiftBand.HasValue) return idShiftBand;
        idShiftBand = AnomalousBandShiftsDataSource.Where(o => o.IdEmployee == idEmployee && o.PlannedBandShift.DayDate == date).Select(o => o.PlannedBandShift.IdShiftBand).SingleOrDefault();
        if (idShiftBand.HasValue) return idShiftBand;
        // For previous days, the first matching entry is used even if the employee appears more
        // than once.
        if (PreviousDaysPlannedIdEmployees.TryGetValue(date, out IEnumerable<EmployeeWithShiftDto>? list))
        {
            EmployeeWithShiftDto? o = list.Where(o => o.IdEmployee == idEmployee).FirstOrDefault();
            if (o is not null) return o.IdShiftBand;
        }
        return null;
    }
    public List<DateTime> GetDatesPlannedFor(long idEmployee, DateTime fromDate, DateTime toDate)
    {
        List<DateTime> dates = new();

        // Both range bounds are inclusive.
        DateTime[] plannedBandShiftsDates = PlannedBandShifts.Where(o => o.IdEmployee == idEmployee && o.DayDate >= fromDate && o.DayDate <= toDate).Select(o => o.DayDate).ToArray();
        dates.AddRange(plannedBandShiftsDates);

        DateTime[] anomalousBandShiftsDataSourceDates = AnomalousBandShiftsDataSource.Where(o => o.IdEmployee == idEmployee && o.PlannedBandShift.DayDate >= fromDate && o.PlannedBandShift.DayDate <= toDate).Select(o => o.PlannedBandShift.DayDate).ToArray();
        dates.AddRange(anomalousBandShiftsDataSourceDates);

        DateTime[] previousDaysPlannedIdEmployeesDates = PreviousDaysPlannedIdEmployees.Where(o => o.Key >= fromDate && o.Key <= toDate && o.Value.Any(v => v.IdEmployee == idEmployee)).Select(o => o.Key).ToArray();
        dates.AddRange(previousDaysPlannedIdEmployeesDates);

        // A date found in more than one source appears once, and the dates come back in ascending
        // order.
        return dates.Distinct().OrderBy(o => o).ToList();
    }
    public List<PlannedBandShift2> PlannedBandShifts { get; set; } = new();
    public List<AnomalousBandShiftRow> AnomalousBandShiftsDataSource { get; set; } = new();
    public Dictionary<DateTime, IEnumerable<EmployeeWithShiftDto>> PreviousDaysPlannedIdEmployees { get; set; } = new();
}
