/*
 * Immutable record bundling the employee id, date and planned shift for a cell's context-menu
 * request.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;

public record CellContextMenuRequestedArgs(long IdEmployee, DateTime Date, PlannedShift2 PlannedShift);
