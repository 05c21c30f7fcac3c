/*
 * Groups an employee name, shift band code and planning unit.
 */
namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings;

/// <summary>
/// Record equality compares all three strings by value.
/// </summary>
internal record ExternalBandShiftInfo(string EmployeeName, string ShiftBandCode, string PlanningUnit)
{
}
