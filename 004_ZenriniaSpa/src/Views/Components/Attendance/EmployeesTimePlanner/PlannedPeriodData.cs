/*
 * Keeps one month of planned days per employee, in a dictionary keyed by employee id, where each
 * value is a 31-slot array indexed by day of month minus one. CreatePeriodData resets the
 * dictionary with empty months for the given ids, and PopulatePeriodData copies imported days into
 * those slots. GetEmployeeData hands out the stored arrays for in-place editing, and
 * ToPlanningData turns everything back into import records for a given year and month.
 * PopulatePeriodData needs each employee to exist already, since the dictionary indexer throws
 * KeyNotFoundException for an unknown id.
 */
using Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner;

internal class PlannedPeriodData
{
    private readonly Dictionary<long, PlannedDayData[]> _monthDataByIdEmployee = new();

    /// <summary>
    /// Returns the stored array itself, so changes the caller makes are what ToPlanningData later
    /// exports; an unknown id gets a new empty month that is kept.
    /// </summary>
    public PlannedDayData[] GetEmployeeData(long idEmployee)
    {
        if (_monthDataByIdEmployee.TryGetValue(idEmployee, out var data))
        {
            return data;
        }

        data = CreateMonthEmptyData();

        _monthDataByIdEmployee.Add(idEmployee, data);

        return data;
    }

    public List<SimpleEmployeeImportData> ToPlanningData(int year, int month)
    {
        var response = new List<SimpleEmployeeImportData>();

        foreach (var monthData in _monthDataByIdEmployee)
        {
            var empData = new SimpleEmployeeImportData
            {
                IdEmployee = monthData.Key
            };

            response.Add(empData);

            var monthDayData = monthData.Value;

            // Only the first DaysInMonth slots are exported. For a 28-day February, slots 28 to 30
            // are skipped even if they hold data.
            var totalDaysInMonth = DateTime.DaysInMonth(year, month);

            for (var d = 1; d <= totalDaysInMonth; d++)
            {
                var myPlannedDay = monthDayData[d - 1];

                var simpleDayData = new SimpleEmployeeDayImportData
                {
                    AbsenceMinutes = myPlannedDay.AbsenceMinutes,
                    IdAbsenceBaseVoice = myPlannedDay.IdAbsenceBaseVoice,
                    IdTimetable = myPlannedDay.IdTimetable,
                    DayDate = new DateTime(year, month, d)
                };

                empData.DaysData.Add(simpleDayData);
            }
        }

        return response;
    }

    public void CreatePeriodData(IEnumerable<long> idEmployees)
    {
        _monthDataByIdEmployee.Clear();

        foreach (var id in idEmployees)
        {
            _monthDataByIdEmployee.Add(id, CreateMonthEmptyData());
        }
    }

    public void PopulatePeriodData(IEnumerable<SimpleEmployeeImportData> sourceData)
    {
        foreach (var srcEmpData in sourceData)
        {
            var empData = _monthDataByIdEmployee[srcEmpData.IdEmployee];

            foreach (var simpleDayData in srcEmpData.DaysData)
            {
                // Only the day of month picks the slot; the date's year and month are not checked.
                // Day 31 maps to index 30.
                var myPlannedDay = empData[simpleDayData.DayDate.Day - 1];

                myPlannedDay.AbsenceMinutes = simpleDayData.AbsenceMinutes;
                myPlannedDay.IdAbsenceBaseVoice = simpleDayData.IdAbsenceBaseVoice;
                myPlannedDay.IdTimetable = simpleDayData.IdTimetable;
            }
        }
    }

    /// <summary>
    /// 31 slots fit the longest month, so any month's days have a place.
    /// </summary>
    private static PlannedDayData[] CreateMonthEmptyData()
    {
        var emptyData = new PlannedDayData[31];

        for (var i = 0; i < 31; i++)
        {
            emptyData[i] = new PlannedDayData();
        }

        return emptyData;
    }
}
