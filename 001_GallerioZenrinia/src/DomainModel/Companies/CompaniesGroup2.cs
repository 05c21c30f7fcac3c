/*
 * Entity for a group of companies within a domain, with navigation collections for its companies
 * and clocking causals and a flag for the domain's default group; its description is Name.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.Companies;

public class CompaniesGroup2 : BaseEntity
{
    /// <summary>
    /// Name starts empty, so a freshly built group describes itself as an empty string rather than
    /// null.
    /// </summary>
    public CompaniesGroup2()
    {
        Name = string.Empty;
    }

    public long IdDomain { get; set; }
    public virtual Application.Domain2 Domain { get; set; } = null!;
    public string Name { get; set; }

    public bool IsDomainDefault { get; set; }
    
    public virtual ICollection<Company2> Companies { get; set; } = null!;

    public virtual ICollection<ClockingCausal2> ClockingCausals { get; set; } = null!;

    public override string GetEntityDescription()
    {
        return Name;
    }
}
