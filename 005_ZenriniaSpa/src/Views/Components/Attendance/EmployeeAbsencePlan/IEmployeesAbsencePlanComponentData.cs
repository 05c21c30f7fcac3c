/*
 * Contract for one month's absence plan view: the chosen year and month, the plan rows, a header
 * per day column and the month's day count.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.AbsencePlan;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;

/// <summary>
/// Data of the employees absence plan component.
/// </summary>
public interface IEmployeesAbsencePlanComponentData
{
    int SelectedYear { get; set; }

    int SelectedMonth { get; set; }

    IEnumerable<AbsencePlanRowModel> AbsencePlanRows { get; set; }

    string[] DayColumnHeaders { get; set; }

    int MonthDays { get; set; }
}
