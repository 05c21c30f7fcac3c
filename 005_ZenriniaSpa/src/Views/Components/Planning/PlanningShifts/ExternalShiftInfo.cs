using System.ComponentModel.DataAnnotations;
using Zenrinia.DomainModel;


namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;


/// <summary>
/// Additional information needed when drag-dropping a shift coming from an external source.
/// </summary>
/// <param name="EmployeeName">
/// The name of the employee the source shift belongs to.
/// </param>
/// <param name="ShiftDescription">
/// Description of the source shift.
/// </param>
/// <param name="PlanningUnit">
/// The planning unit the source shift belongs to.
/// </param>
internal record ExternalShiftInfo(string EmployeeName, 
    string ShiftDescription, string PlanningUnit);
