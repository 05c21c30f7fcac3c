/*
 * Entity scoped to a domain and a companies group and described by its Name, which starts as null
 * until assigned.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Model;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.HR;

public class WorkRisk2 : BaseEntity
{
    public long IdDomain { get; set; }
    public virtual Application.Domain2 Domain { get; set; } = null!;

    public long IdCompaniesGroup { get; set; }
    public virtual Companies.CompaniesGroup2 CompaniesGroup { get; set; } = null!;

    public string Name { get; set; } = null!;

    public override string GetEntityDescription()
    {
        return Name;
    }
}
