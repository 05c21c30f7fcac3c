/*
 * Holds the dialog input. The date range defaults to the next full Monday-to-Sunday week, and the
 * window is stored as minutes since midnight with a default of 08:00–20:00. The two getters widen
 * that window outward to half-hour boundaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Export.Attendance.EmployeesTimesPlanningExcelReport;

public class EmployeesTimesPlanningExcelReportDialogModel
{
    private System.DateTime? _fromDate;

    public EmployeesTimesPlanningExcelReportDialogModel()
    {
        // Starts from tomorrow, so on a Monday the default range begins a week later. On a
        // Wednesday it runs from the coming Monday to the Sunday six days on.
        var fromDate = UtilDateTime.Today.AddDays(1);
        while (fromDate.DayOfWeek != System.DayOfWeek.Monday)
        {
            fromDate = fromDate.AddDays(1);
        }

        FromDate = fromDate;
        ToDate = fromDate.AddDays(6);
    }

    public System.DateTime? FromDate
    {
        get => _fromDate;
        set => _fromDate = value;
    }

    public System.DateTime? ToDate { get; set; }

    public int FromTimeOfDay { get; set; } = 8 * 60;

    public int ToTimeOfDay { get; set; } = 20 * 60;

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public bool CreateAsExportTask { get; set; }

    public bool CanChangeCreateAsExportTask { get; set; } = true;

    /// <summary>
    /// Rounds down to the half hour: 500 (08:20) has offset 20 and becomes 480 (08:00), while
    /// multiples of 30 pass unchanged.
    /// </summary>
    public TimeSpan GetFromTimeOfDayTimeSpan()
    {
        var tempValue = FromTimeOfDay;
        var offsetMinutes = tempValue % 30;
        if (offsetMinutes > 0)
        {
            tempValue -= offsetMinutes;
        }
        return TimeSpan.FromMinutes(tempValue);
    }

    /// <summary>
    /// Rounds up to the half hour: 1210 (20:10) has offset 10 and becomes 1230 (20:30).
    /// </summary>
    public TimeSpan GetToTimeOfDayTimeSpan()
    {
        var tempValue = ToTimeOfDay;
        var offsetMinutes = tempValue % 30;
        if (offsetMinutes > 0)
        {
            tempValue = tempValue - offsetMinutes + 30;
        }
        return TimeSpan.FromMinutes(tempValue);
    }
}
