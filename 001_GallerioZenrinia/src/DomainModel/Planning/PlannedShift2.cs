/*
 * Holds one planned work slot for a planning unit, with an optional position, employee and
 * simulation, bounded by FromDateTime and ToDateTime. Those two bounds feed both the range object
 * and the text form, and the Constrained flag is stored as given.
 */
using System;
using System.Xml.Serialization;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Planning;
/// <summary>
/// Nella tabella di SQL Server si chiama "PlannedWork" 
/// </summary>
public class PlannedShift2 : BaseEntity
{
    public PlannedShift2()
    { }

    public long IdDomain { get; set; }
    public long? IdPlanningSimulation { get; set; }
    public long IdPlanningUnit { get; set; }
    public virtual PlanningUnit2 PlanningUnit { get; set; }
    public long? IdPlanningUnitPosition { get; set; }
    public virtual PlanningUnitPosition2 PlanningUnitPosition { get; set; }
    public long? IdEmployee { get; set; }
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public bool Constrained { get; set; }

    public DateTimeRange GetRange()
    {
        // Built anew on each call from the current bounds.
        return new DateTimeRange(FromDateTime, ToDateTime);
    }

    public override string ToString()
    {
        return UtilFormat.RangeToDateOrDateTimes(FromDateTime, ToDateTime);
    }
}
