/*
 * Holds the absence plan view's state. It starts at today's year and month from UtilDateTime, with
 * no rows and 31 header slots and days, so the longest month fits before any data is loaded.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.AbsencePlan;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;

public class EmployeesAbsencePlanComponentData : IEmployeesAbsencePlanComponentData
{
  /// <inheritdoc />
  public int SelectedYear { get; set; } = UtilDateTime.Today.Year;

  /// <inheritdoc />
  public int SelectedMonth { get; set; } = UtilDateTime.Today.Month;

  /// <inheritdoc />
  public IEnumerable<AbsencePlanRowModel> AbsencePlanRows { get; set; } = Array.Empty<AbsencePlanRowModel>();

  /// <inheritdoc />
  public string[] DayColumnHeaders { get; set; } = new string[31];

  /// <inheritdoc />
  public int MonthDays { get; set; } = 31;
}
