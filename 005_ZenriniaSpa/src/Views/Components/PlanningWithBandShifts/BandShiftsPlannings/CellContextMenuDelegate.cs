using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings;

/// <summary>
/// Raised by a planning cell on right click, with the planned band shift of the cell (if any) and
/// whether it is a shift of another planning unit.
/// </summary>
public delegate void CellContextMenuDelegate(MouseEventArgs args, PlannedBandShift2 plannedBandShift, bool isExternalShift);
