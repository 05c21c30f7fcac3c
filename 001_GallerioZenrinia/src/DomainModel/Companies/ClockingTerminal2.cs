/*
 * Entity for a company's clocking terminal: its owning company, optional causals for enter and
 * exit clockings, an optional latitude and longitude with an integer meter tolerance, and a
 * terminal type. GetEntityDescription returns Name.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.Companies;

public class ClockingTerminal2 : BaseEntity
{
    public long IdCompany { get; set; }
    public virtual Company2 Company { get; set; } = null!;

    public long? IdAssignedEnterClockingCausal { get; set; }
    public virtual ClockingCausal2? AssignedEnterClockingCausal { get; set; }

    public long? IdAssignedExitClockingCausal { get; set; }
    public virtual ClockingCausal2? AssignedExitClockingCausal { get; set; }

    public double? Latitude { get; set; }
    public double? Longitude { get; set; }

    public int ToleranceMetersForGeolocation { get; set; }

    public ClockingTerminalType2 TerminalType { get; set; }

    public override string GetEntityDescription()
    {
        return Name;
    }

    /// <summary>
    /// Joins Code and TerminalId with a dash, e.g. 'A1' and '07' give 'A1-07'; with both empty the
    /// result is just '-'.
    /// </summary>
    public string GetTerminalIdentifier()
    {
        return Code + "-" + TerminalId;
    }
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string TerminalId { get; set; } = string.Empty;
}
